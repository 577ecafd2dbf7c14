/*
 * A user profile in nullable fields: id, name and icon, device and SIM identifiers, phone number,
 * a password string, and counts for skill, star, exam, car, coin, n2o, paint and wealth, plus
 * smsPay and thirdPay values.
 */
using UnityEngine;

public class  EntityUserInfo
{
    
    public int? id { get; set;}
    public string name { get; set;}
    public int? icon { get; set;}
    public string imei { get; set;}
    public string imsi { get; set;}
    public string phonenum { get; set;}
    public string psw { get; set;}
    public int? skill { get; set;}
    public int? star { get; set;}
    public int? exam { get; set;}
    public int? car { get; set;}
    public int? coin { get; set;}
    public int? n2o { get; set;}
    public int? paint { get; set;}
    public int? wealth { get; set;}
    public int? smsPay { get; set;}
    public int? thirdPay { get; set;}
}
