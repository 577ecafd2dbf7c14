/// <summary>
/// Describes one racer: whether it is the hero, its name, and its car. The car's name and id are
/// read from carInfo in the constructor, so carInfo must not be null.
/// </summary>
public class VehicleInfo
{
    public bool isHero;
    public string namePlayer;
    public string carName;
    public int carId;
    public CarInfo carInfo;

    public VehicleInfo(bool isHero, string namePlayer, int head, CarInfo carInfo)
    {
        this.isHero = isHero;
        this.namePlayer = namePlayer;
        this.carInfo = carInfo;
        carName = carInfo.CarName;
        carId = carInfo.Id;
    }
}
