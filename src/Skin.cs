/*
 * Holds one car skin's data: its car number, name, chassis and pilot addresses, and price, copied
 * into fields by the constructor.
 */
using UnityEngine;

public class Skin : MonoBehaviour {

    public int car;
    public string name;
    public string urlChasis;
    public string urlPiloto;
    public int precio;


    public Skin(int newCar, string newName, string newUrlChasis, string newUrlPiloto, int newPrecio)
    {
        car = newCar;
        name = newName;
        urlChasis = newUrlChasis;
        urlPiloto = newUrlPiloto;
        precio = newPrecio;
    }
}
