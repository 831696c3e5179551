/*
 * Exercises InAppManager purchases through the GoogleIAB API and the store canvases. Tienda builds
 * the store objects and runs one frame so Start inits billing and queries the products. Comprar
 * messages to CanvasMonedas or CanvasPatrocinios take md ids and buy the matching mb id, which
 * stays in Tmp_Id. A paid purchase credits and saves coins or sponsorships, and the canvas's
 * PantallaEspera is hidden again on success or failure. Purchases fail until
 * simulatePaidPurchases(true).
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The store: InAppManager and the coin and sponsor canvases of the menu scene, on the
// billing stand-in (bikes edition, the default: md ids are mapped to mb ids).
public class StoreTests
{
	// The store's part of the menu scene, started (InAppManager.Start inits the billing).
	static void Tienda()
	{
		Engine.Build(CanvasTienda.Build);
		// One frame is needed for InAppManager.Start to run.
		Engine.Frame(Program.FrameTime);
	}

	static GameObject Espera(string canvas)
	{
		// Each store canvas has its own waiting screen.
		return Engine.FindAny(canvas + "/PantallaEspera");
	}

	[Fact]
	public void Start_InitsWithEditionKey_AndQueriesProductsOnce()
	{
		Juego.Nuevo();
		int consultas = 0;
		// Counting queryInventorySucceededEvent shows that calling init again after Start does not
		// query the products a second time; the key is read back by reflection from the private
		// static field.
		GoogleIABManager.queryInventorySucceededEvent += (p, s) => consultas++;

		Tienda();
		GoogleIAB.init("YOUR_MINIBIKERS_GOOGLE_PLAY_PUBLIC_KEY");

		Assert.Equal("YOUR_MINIBIKERS_GOOGLE_PLAY_PUBLIC_KEY", typeof(GoogleIAB).GetField("publicKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
		Assert.True(GoogleIAB.autoVerifySignatures);
		Assert.Equal(1, consultas);
		Assert.True(InAppManager.Products_cargados);
	}

	[Fact]
	public void Prices_ParsedIntoEditionFields_AndOwnedLifetimeSetsSponsors()
	{
		Juego.Nuevo();
		// An owned lifetime purchase present before Start must set the sponsorships to 10000000.
		GoogleIAB.ownedPurchases.Add(new GooglePurchase { productId = "mblifemember", purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
		string antes = GoogleIAB.prices["mbcoinpack2"];
		// The comma-decimal price must become 1.49; the shared price table is restored in finally.
		GoogleIAB.prices["mbcoinpack2"] = "1,49 €";
		try
		{
			Tienda();
		}
		finally
		{
			GoogleIAB.prices["mbcoinpack2"] = antes;
		}

		Assert.Equal(8, InAppManager.AndroidProductsinfo.Count);
		Assert.Equal("mbcoinpack1", InAppManager.AndroidProductsinfo[0].productId);
		Assert.Equal(0.99f, InAppManager.mdcoinpack1);
		Assert.Equal(1.49f, InAppManager.mdcoinpack2);
		Assert.Equal(19.99f, InAppManager.mdcoinpack5);
		Assert.Equal(2.99f, InAppManager.mdsponsorpack2);
		Assert.Equal(9.99f, InAppManager.mdlifemember);
		Assert.Equal(10000000, GameManager.patrocinios);
	}

	[Fact]
	public void Comprar_Unpaid_FailsAndClosesThatCanvasWaitingScreen()
	{
		Juego.Nuevo();
		Tienda();
		// The sponsor screen is opened first so the test can show that a failed coin purchase
		// closes only the coin screen.
		Espera("CanvasPatrocinios").SetActive(true);

		Program.Send("CanvasMonedas", "Comprar", "mdcoinpack1");

		Assert.Equal("mbcoinpack1", InAppManager.Tmp_Id);
		Assert.False(Espera("CanvasMonedas").activeSelf);
		Assert.True(Espera("CanvasPatrocinios").activeSelf);
		Assert.Equal(0, GameManager.monedas);
		// Nothing is credited or saved on the failed purchase.
		Assert.False(PlayerPrefs.HasKey("Monedas") || PlayerPrefs.HasKey("No_publi"));
		Assert.DoesNotContain(Debug.history, l => l.StartsWith("Error"));
	}

	[Fact]
	public void Comprar_Paid_CreditsPackAndSaves()
	{
		Juego.Nuevo();
		// The sizes as StartGame sets them when the server can't be reached.
		InAppManager._cantidadFavouritePackMonedas = GameManager.cantidadFavouritePackMonedas;
		InAppManager._cantidadMiniPackPatrocinios = GameManager.cantidadMiniPackPatrocinios;
		Tienda();
		GoogleIAB.simulatePaidPurchases(true);

		Program.Send("CanvasMonedas", "Comprar", "mdcoinpack2");
		Program.Send("CanvasPatrocinios", "Comprar", "mdsponsorpack1");

		// The favourite coin pack gives 15000 and the mini sponsor pack 5, both consumed so
		// nothing stays owned, and No_publi is saved as 1.
		Assert.Equal(15000, GameManager.monedas);
		Assert.Equal(5, GameManager.patrocinios);
		Assert.Empty(GoogleIAB.ownedPurchases);
		Assert.Equal(15000, PlayerPrefs.GetInt("Monedas"));
		Assert.Equal(5, PlayerPrefs.GetInt("Patrocinios"));
		Assert.Equal(1, PlayerPrefs.GetInt("No_publi"));
		Assert.False(Espera("CanvasMonedas").activeSelf);
		Assert.False(Espera("CanvasPatrocinios").activeSelf);

		// The lifetime membership is not consumed: it stays owned and sets 10000000 sponsorships.
		Program.Send("CanvasPatrocinios", "Comprar", "mdlifemember");

		Assert.Equal(10000000, PlayerPrefs.GetInt("Patrocinios"));
		Assert.Equal("mblifemember", Assert.Single(GoogleIAB.ownedPurchases).productId);
		Assert.DoesNotContain(Debug.history, l => l.StartsWith("Error"));
	}

	[Fact]
	public void Comprar_NoCosumible_BuysTheIdAsGiven()
	{
		Juego.Nuevo();
		Tienda();
		GoogleIAB.simulatePaidPurchases(true);

		InAppManager.InAppManagerScript.Comprar_NoCosumible("mblifemember");

		Assert.Equal(10000000, GameManager.patrocinios);
		// Comprar_NoCosumible takes the mb id as given and leaves Tmp_Id empty.
		Assert.Equal("", InAppManager.Tmp_Id);
		Assert.Equal("mblifemember", Assert.Single(GoogleIAB.ownedPurchases).productId);
	}

	[Fact]
	public void Failures_CloseTheScreenOfTheLastComprarId()
	{
		Juego.Nuevo();
		Tienda();
		Program.Send("CanvasPatrocinios", "Comprar", "mdsponsorpack1");
		Espera("CanvasMonedas").SetActive(true);
		Espera("CanvasPatrocinios").SetActive(true);

		// purchaseFailedEvent carries no id: the screen of the last Comprar id is closed.
		InAppManager.InAppManagerScript.Comprar_NoCosumible("mbcoinpack1");

		// The coin screen stays open because the last Comprar id was a sponsor pack.
		Assert.True(Espera("CanvasMonedas").activeSelf);
		Assert.False(Espera("CanvasPatrocinios").activeSelf);

		Program.Send("CanvasMonedas", "Comprar", "mdcoinpack3");
		Espera("CanvasMonedas").SetActive(true);
		// Consuming a coin pack that was never paid for closes the coin screen and credits
		// nothing.
		GoogleIAB.consumeProduct("mbcoinpack3");

		Assert.False(Espera("CanvasMonedas").activeSelf);
		Assert.Equal(0, GameManager.monedas);
	}

	[Fact]
	public void OnDisable_RemovesHandlers()
	{
		Juego.Nuevo();
		Tienda();
		// With InAppManager disabled, nothing closes the coin waiting screen after Comprar.
		GameObject.Find("InAppManager").SetActive(false);

		Program.Send("CanvasMonedas", "Comprar", "mdcoinpack1");

		Assert.True(Espera("CanvasMonedas").activeSelf);
	}

	[Fact]
	public void TiendasAbiertasDesdeLaConfiguracion_MuestranElPrecioDeCadaPack()
	{
		Juego.Nuevo();
		Juego.AlMenu();
		Juego.Frames(330);
		Program.Send("MenuEntrada", "ShowConfiguracion", null);
		Program.Send("CanvasConfiguracion", "Tienda", null);
		Program.Send("CanvasConfiguracion", "Patrocinios", null);

		// Both stores, reached from the configuration menu, show the parsed price of each pack in
		// its label.
		Assert.Equal(new[] { "0.99", "1.99", "4.99", "9.99", "19.99" }, new[] { 1, 2, 3, 4, 5 }.Select(n => Juego.Texto("CanvasMonedas/mdcoinpack" + n + "/Text")));
		Assert.Equal(new[] { "0.99", "2.99", "9.99" }, new[] { "mdsponsorpack1", "mdsponsorpack2", "mdlifemember" }.Select(p => Juego.Texto("CanvasPatrocinios/" + p + "/Text")));
	}
}
