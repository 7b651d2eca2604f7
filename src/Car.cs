/// <summary>
/// One car's stats, taken from GameData at the car's index; id is also its prefab's index.
/// </summary>
public class Car
{
    public int id;
    public float MaxSpeed;
    public float Brake;
    public float Acc;
    public float Fuel;

    public Car(int id)
    {
        this.id = id;
        MaxSpeed = GameData.carMaxSpeed[id];
        Brake = GameData.carBrake[id];
        Acc = GameData.carAcc[id];
        Fuel = GameData.carFuel[id];
    }
}
