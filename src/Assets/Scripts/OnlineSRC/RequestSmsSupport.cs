/*
 * Holds plugin numbers, a SIM identity and the protocol version; unlike the paged requests, it
 * does not inherit pageOffset or pageSize.
 */
using UnityEngine;

public class RequestSmsSupport
{
 
  
    //插件支持定制计算的插件逻辑编号
    public int? pluginId{get;set;}
    //定制计费方案的已激活的插件逻辑编号 
    public int? activePluginId { get; set;}
    //用户的sim卡不同运营商的身份唯一标识
    public string imsi { get; set;}
    //协议版本
    public int? protocolVer { get; set; }
}
