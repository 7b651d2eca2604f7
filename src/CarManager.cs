using System.Collections.Generic;

/// <summary>
/// The cars, one per prefab, and the one the player drives.
/// </summary>
public class CarManager
{
    public static CarManager Instance;

    public List<Car> carList = new List<Car>();
    public Car currentCar;

    public CarManager(int count)
    {
        Instance = this;
        for (int i = 0; i < count; i++)
        {
            carList.Add(new Car(i));
        }
        currentCar = carList[0];
    }
}
