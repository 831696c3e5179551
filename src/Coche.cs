/// <summary>
/// Datos de un coche de la lista cochesJSON: equipo, precio, niveles de los power-ups y estadísticas.
/// </summary>
public class Coche
{
	public int car;
	public string equipo;
	public string nombre;
	public int precio;
	public int pwTurbo;
	public int pwApisonodora;
	public int pwAceite;
	public int pwSafety;
	public int pwBoomerang;
	public int pwRueda;
	public int pwHielo;
	public int potencia;
	public int velocidad;
	public int neumaticoSeco;
	public int neumaticoMojado;
	public int manejo;
	public int frenos;

	/// <summary>
	/// Arguments map to the fields in declaration order. Nothing is range-checked, so a level of 0
	/// or below is stored as given; the GameManager loaders later treat such levels as 1.
	/// </summary>
	public Coche(int car, string equipo, string nombre, int precio, int pwTurbo, int pwApisonodora, int pwAceite, int pwSafety,
	             int pwBoomerang, int pwRueda, int pwHielo, int potencia, int velocidad, int neumaticoSeco, int neumaticoMojado,
	             int manejo, int frenos)
	{
		this.car				= car;
		this.equipo				= equipo;
		this.nombre				= nombre;
		this.precio				= precio;
		this.pwTurbo			= pwTurbo;
		this.pwApisonodora		= pwApisonodora;
		this.pwAceite			= pwAceite;
		this.pwSafety			= pwSafety;
		this.pwBoomerang		= pwBoomerang;
		this.pwRueda			= pwRueda;
		this.pwHielo			= pwHielo;
		this.potencia			= potencia;
		this.velocidad			= velocidad;
		this.neumaticoSeco		= neumaticoSeco;
		this.neumaticoMojado	= neumaticoMojado;
		this.manejo				= manejo;
		this.frenos				= frenos;
	}
}
