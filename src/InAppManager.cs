/*
 * Runs Google Play in-app billing for five coin packs, two sponsorship packs and a lifetime
 * membership. Each product id switches between an "md" set and an "mb" set, depending on
 * StartGame.MiniBikers. Awake publishes the instance, OnEnable subscribes the billing handlers and
 * Start initializes billing. Once billing is reported supported, the inventory is queried, and the
 * returned prices are cleaned and stored in static floats. A purchase starts in Comprar; the
 * success handler consumes repeatable products and credits coins or sponsorships through Comprado,
 * while the failure handlers use Tmp_Id to close the matching purchase canvas.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 168

public class InAppManager : Prime31.MonoBehaviourGUI
{
	/// <summary>
	/// Coin amounts added to GameManager.monedas by Comprado, one per pack; they are the same for
	/// both games.
	/// </summary>
	public static int _cantidadMiniPackMonedas;
	public static int _cantidadFavouritePackMonedas;
	public static int _cantidadLargePackMonedas;
	public static int _cantidadDeluxePackMonedas;
	public static int _cantidadPremiumPackMonedas;
	public static int _cantidadFreePackMonedas;
	/// <summary>
	/// Prices filled by Cargar_Precios. Under MiniBikers the "mb" prices land in these same
	/// md-named fields, so mbcoinpack3's price is stored in mdcoinpack3.
	/// </summary>
	public static float mdcoinpack1;
	public static float mdcoinpack2;
	public static float mdcoinpack3;
	public static float mdcoinpack4;
	public static float mdcoinpack5;
	
	/// <summary>
	/// Sponsorship amounts added to GameManager.patrocinios by Comprado; the lifetime product
	/// assigns a fixed value instead.
	/// </summary>
	public static int _cantidadMiniPackPatrocinios;
	public static int _cantidadFavouritePackPatrocinios;
	public static int _cantidadFreePackPatrocinios;
	public static float mdsponsorpack1;
	public static float mdsponsorpack2;
	
	/// <summary>
	/// Lifetime membership price, filled from either game's lifetime id.
	/// </summary>
	public static float mdlifemember;
	

	//instance
	public static InAppManager InAppManagerScript;

    /// <summary>
    /// Coin purchase canvas; its CompraMonedas.Fin_trabajo is called after a coin pack succeeds or
    /// fails, so it must be assigned before any coin result arrives or GetComponent on it throws.
    /// </summary>
    [HideInInspector]
    public GameObject CanvasMonedas;

    /// <summary>
    /// Sponsorship canvas; it handles results for both sponsor packs and the lifetime membership.
    /// </summary>
    [HideInInspector]
    public GameObject CanvasPatrocinios;

    float Tm;
    bool Cargando;

    float TimeOut = 10;

    /// <summary>
    /// Each id list keeps the same order: five coin packs, two sponsor packs, then the lifetime
    /// product.
    /// </summary>
    string[] osxProductsIds = { "mdcoinpackmac1", "mdcoinpackmac2", "mdcoinpackmac3", "mdcoinpackmac4", "mdcoinpackmac5",
        "mdsponsorpackmac1", "mdsponsorpackmac2", "mdlifemembermac" };
    string[] iosProductIds = { "mdcoinpack1", "mdcoinpack2", "mdcoinpack3", "mdcoinpack4", "mdcoinpack5",
        "mdsponsorpack1", "mdsponsorpack2", "mdlifemember" };
    /// <summary>
    /// Start replaces this with MBandroidSkus when StartGame.MiniBikers is set.
    /// </summary>
    string[] androidSkus = { "mdcoinpack1", "mdcoinpack2", "mdcoinpack3", "mdcoinpack4", "mdcoinpack5",
        "mdsponsorpack1", "mdsponsorpack2", "mdlifemember" };
    string[] MBosxProductsIds = { "mbikerscoinpackmac1", "mbikerscoinpackmac2", "mbikerscoinpackmac3", "mbikerscoinpackmac4", "mbikerscoinpackmac5",
        "mbikerssponsorpackmac1", "mbikerssponsorpackmac2", "mbikerslifemembermac" };
    string[] MBiosProductIds = { "mbcoinpack1", "mbcoinpack2", "mbcoinpack3", "mbcoinpack4", "mbcoinpack5",
        "mbsponsorpack1", "mbsponsorpack2", "mblifemember" };
    string[] MBandroidSkus = { "mbcoinpack1", "mbcoinpack2", "mbcoinpack3", "mbcoinpack4", "mbcoinpack5",
        "mbsponsorpack1", "mbsponsorpack2", "mblifemember" };

    /// <summary>
    /// Replaced wholesale by the sku list of each successful inventory query, so it holds only the
    /// latest results.
    /// </summary>
    public static List<GoogleSkuInfo> AndroidProductsinfo = new List<GoogleSkuInfo>();

    /// <summary>
    /// Awake runs before Start, so the static instance is set before billing starts and before
    /// other scripts' Start methods look it up.
    /// </summary>
    void Awake()
    {
        InAppManagerScript = this;
    }

    void Start()
    {
    	// The key is chosen per game, and both choices must be made before GoogleIAB.init below.
    	string AndroidGooglePublicKey = "your public key from the Android developer portal here";
		// prepare platform specific products
			AndroidGooglePublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
			
			//scan if it is minibikers
			if (StartGame.MiniBikers)
			{
			  androidSkus = MBandroidSkus;
		      AndroidGooglePublicKey = "YOUR_MINIBIKERS_GOOGLE_PLAY_PUBLIC_KEY";
			}

		// Signature verification is switched on before init, so it applies to every purchase
		// reported afterwards.
		GoogleIAB.setAutoVerifySignatures(true);
		// The result arrives later as billingSupportedEvent or billingNotSupportedEvent, and only
		// reaches this object if OnEnable has already subscribed.
		GoogleIAB.init( AndroidGooglePublicKey);
    }

	
	/// <summary>
	/// Turns a localized store price into text for float.Parse: commas become dots, then every
	/// character other than a digit or dot is dropped. For example, "1,99 €" becomes "1.99".
	/// </summary>
	string limpiar_precio (string p)
	{
		 string result;
		p = p.Replace(",", ".");

		string allowedChars = "01234567890.";
		result = new string(p.Where(c => allowedChars.Contains(c)).ToArray());
		return result;
	}
	
	/// <summary>
	/// Asks the store for this game's eight product ids. Results come back asynchronously through
	/// queryInventorySucceededEvent or queryInventoryFailedEvent.
	/// </summary>
	void Cargar_productos()
	{
		// prepare platform specific products
		
		string [] prod = { "mdcoinpack1", "mdcoinpack2", "mdcoinpack3", "mdcoinpack4", "mdcoinpack5",
				"mdsponsorpack1", "mdsponsorpack2", "mdlifemember"};
		
		//scan if it is minibikers
			if (StartGame.MiniBikers)
			{
			   prod = new string [] { "mbcoinpack1", "mbcoinpack2", "mbcoinpack3", "mbcoinpack4", "mbcoinpack5",
				"mbsponsorpack1", "mbsponsorpack2", "mblifemember"};
			}
			
		GoogleIAB.queryInventory( prod );
	}
	
	/// <summary>
	/// Stores a cleaned price in the field matching id. Ids from the other game, or unknown ids,
	/// change nothing. p must be parseable by float.Parse, or it throws, and the caller's loop
	/// stops before pricing the remaining skus.
	/// </summary>
	void Cargar_Precios( string id, string p)
	{
		//Cargamos el precio al texto correspondiente
		if (StartGame.MiniBikers == false)
		{
		  if (id == "mdcoinpack1")
		  {
			  mdcoinpack1 = float.Parse(p);
		  }
		  else if (id == "mdcoinpack2")
		  {
			  mdcoinpack2 = float.Parse(p);
		  }
		  else if (id == "mdcoinpack3")
		  {
			  mdcoinpack3 = float.Parse(p);
		  }
		  else if (id == "mdcoinpack4")
		  {
			  mdcoinpack4 = float.Parse(p);
		  }
		  else if (id == "mdcoinpack5")
		  {
			  mdcoinpack5 = float.Parse(p);
		  }
		  else if (id == "mdsponsorpack1")
		  {
			  mdsponsorpack1 = float.Parse(p);
		  }
		  else if (id == "mdsponsorpack2")
		  {
			  mdsponsorpack2 = float.Parse(p);
		  }
		  else if (id == "mdlifemember")
		  {
			  mdlifemember = float.Parse(p);
		  }
        }//*endMD
        else
        {
		  if (id == "mbcoinpack1")
		  {
			  mdcoinpack1 = float.Parse(p);
		  }
		  else if (id == "mbcoinpack2")
		  {
			  mdcoinpack2 = float.Parse(p);
		  }
		  else if (id == "mbcoinpack3")
		  {
			  mdcoinpack3 = float.Parse(p);
		  }
		  else if (id == "mbcoinpack4")
		  {
			  mdcoinpack4 = float.Parse(p);
		  }
		  else if (id == "mbcoinpack5")
		  {
			  mdcoinpack5 = float.Parse(p);
		  }
		  else if (id == "mbsponsorpack1")
		  {
			  mdsponsorpack1 = float.Parse(p);
		  }
		  else if (id == "mbsponsorpack2")
		  {
			  mdsponsorpack2 = float.Parse(p);
		  }
		  else if (id == "mblifemember")
		  {
			  mdlifemember = float.Parse(p);
		  }
		}
	}
	
	/// <summary>
	/// Callers pass "md" ids. Under MiniBikers each is translated to its "mb" counterpart, so
	/// "mdsponsorpack2" becomes "mbsponsorpack2"; any other id is returned unchanged.
	/// </summary>
	string DameLaKeySegunJuego( string id)
	{
		if (StartGame.MiniBikers == false)
		 {
		   return id;
		 }
		 else
		 {
          if (id == "mdcoinpack1")
         {
	       return "mbcoinpack1";
         }
         else if (id == "mdcoinpack2")
         {
	        return "mbcoinpack2"; }
         else if (id == "mdcoinpack3")
         {
	       return "mbcoinpack3"; }
         else if (id == "mdcoinpack4")
         {
	       return "mbcoinpack4"; }
         else if (id == "mdcoinpack5")
         {
	       return "mbcoinpack5"; }
         else if (id == "mdsponsorpack1")
	    { return "mbsponsorpack1"; }
	     else if (id == "mdsponsorpack2")
	    { return "mbsponsorpack2"; }
	     else if (id == "mdlifemember")
	    { return "mblifemember"; }
        else
        { return id; }
		}

    }
	
	/// <summary>
	/// Set true after the first successful inventory query. Until then, each purchase call and
	/// billingSupportedEvent issues a new query.
	/// </summary>
	public static bool Products_cargados = false;
	
	public static int ValorProducto = 0;
	
	/// <summary>
	/// The last id requested through Comprar, already mapped to the current game. Only Comprar sets
	/// it, and the failure handlers read it because their callbacks carry no product id.
	/// </summary>
	public static string Tmp_Id = string.Empty;
	
	/// <summary>
	/// Maps the id to the current game and records it in Tmp_Id. If prices have not loaded yet, it
	/// also starts an inventory query. The purchase request is sent right after that query, without
	/// waiting for its result.
	/// </summary>
	public void Comprar( string id )
	{
        id = DameLaKeySegunJuego(id);
		Tmp_Id = id;
		// Cargar los productos
		if ( Products_cargados == false )
		{
			Cargar_productos();
		}
		
		Cargando = true;
		
		string MyId = "";
		MyId = id;
		GoogleIAB.purchaseProduct( MyId );
	}
	
	/// <summary>
	/// Closes the canvas matching the product without crediting anything. Coin packs go to
	/// CanvasMonedas; sponsor packs and the lifetime membership go to CanvasPatrocinios. An id from
	/// the other game, or an empty id, does nothing.
	/// </summary>
	void Error_fin(string id)
	{
		if (StartGame.MiniBikers == false)
		 {
			if (id == "mdcoinpack1")
			{
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mdcoinpack2")
			{
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mdcoinpack3")
			{
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mdcoinpack4")
			{
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mdcoinpack5")
			{
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mdsponsorpack1")
			{
				CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
			}
			else if (id == "mdsponsorpack2")
			{
				CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
			}
			else if (id == "mdlifemember")
			{
				CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
			}
		}//*endMD
		else
		{
			if (id == "mbcoinpack1")
			{
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mbcoinpack2")
			{
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mbcoinpack3")
			{
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mbcoinpack4")
			{
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mbcoinpack5")
			{
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mbsponsorpack1")
			{
				CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
			}
			else if (id == "mbsponsorpack2")
			{
				CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
			}
			else if (id == "mblifemember")
			{
				CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
			}
		}
	}

	//* Funcion que se ejecuta si se ha comprado un producto */
	void Comprado (string id){

		// Credits a completed purchase: coin packs add to GameManager.monedas, and sponsor packs
		// add to GameManager.patrocinios. The lifetime product sets patrocinios to 10000000,
		// overwriting any earlier count. The matching canvas is then closed.
		Debug.Log ("He comprado el producto: " + id);

		if (StartGame.MiniBikers == false)
		 {
			if (id == "mdcoinpack1")
			{
				GameManager.monedas += _cantidadMiniPackMonedas;
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mdcoinpack2")
			{
				GameManager.monedas += _cantidadFavouritePackMonedas;
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mdcoinpack3")
			{
				GameManager.monedas += _cantidadLargePackMonedas;
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mdcoinpack4")
			{
				GameManager.monedas += _cantidadDeluxePackMonedas;
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mdcoinpack5")
			{
				GameManager.monedas += _cantidadPremiumPackMonedas;
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mdsponsorpack1")
			{
				GameManager.patrocinios += _cantidadMiniPackPatrocinios;
				CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
			}
			else if (id == "mdsponsorpack2")
			{
				GameManager.patrocinios += _cantidadFavouritePackPatrocinios;
				CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
			}
			else if (id == "mdlifemember")
			{
				GameManager.patrocinios = 10000000;
				CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
			}
		}//*endMD
		else
		{
			if (id == "mbcoinpack1")
			{
				GameManager.monedas += _cantidadMiniPackMonedas;
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mbcoinpack2")
			{
				GameManager.monedas += _cantidadFavouritePackMonedas;
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mbcoinpack3")
			{
				GameManager.monedas += _cantidadLargePackMonedas;
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mbcoinpack4")
			{
				GameManager.monedas += _cantidadDeluxePackMonedas;
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mbcoinpack5")
			{
				GameManager.monedas += _cantidadPremiumPackMonedas;
				CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
			}
			else if (id == "mbsponsorpack1")
			{
				GameManager.patrocinios += _cantidadMiniPackPatrocinios;
				CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
			}
			else if (id == "mbsponsorpack2")
			{
				GameManager.patrocinios += _cantidadFavouritePackPatrocinios;
				CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
			}
			else if (id == "mblifemember")
			{
				GameManager.patrocinios = 10000000;
				CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
			}
		}//*endMB
				
		//Eliminar la publicidad
		PlayerPrefs.SetInt ("No_publi",1);
		// This runs after every call, even for an unrecognized id: the No_publi flag is set to 1
		// and the current stars, sponsorships and coins are saved.
		GetSetPlayerPrefs.SetDatosPrincipales(GameManager.estrellas,GameManager.patrocinios,GameManager.monedas);
    }
	
	/// <summary>
	/// Unlike Comprar, this neither maps the id to the current game nor updates Tmp_Id, so the
	/// caller must pass the exact store id.
	/// </summary>
	public void Comprar_NoCosumible(string id)
	{
		if (Products_cargados == false)
		{
			Cargar_productos();
		}
		
		string MyId = "";
			MyId = id;
		GoogleIAB.purchaseProduct( MyId );
	}

	public void Restore_purchases()
	{
	}

	/// <summary>
	/// Subscribes to the nine static billing events. OnDisable removes the same nine, so a disabled
	/// or destroyed manager receives no callbacks; any handler added here needs a matching removal
	/// there.
	/// </summary>
	void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}


	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	// GOOGLE IN APP BILLING EVENT HANDLERS

	void billingSupportedEvent()
	{
		// This is the first point at which the store can answer a query, so prices are requested
		// here if no query has succeeded yet.
		Debug.Log( "billingSupportedEvent" );
		//Cargamos los precios de los productos que inicialmente no lo han hecho
		//por tanto hacemos aqui esta llamada
		if (Products_cargados == false)
		{
			Cargar_productos();
		}
	}
	
	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		// Saves the sku list and marks products as loaded. It then restores the lifetime
		// membership from owned purchases, and finally stores each sku's price.
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		AndroidProductsinfo = skus;
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		Products_cargados = true;
		
		//*Cargamos los precios
		Debug.Log( "Product list received" + skus);
		
		for( int i = 0; i < purchases.Count; i++ )
		{
			Debug.Log("------------------------- Precios: " + purchases[i].productId);
			// Either game's lifetime id counts. The grant only sets GameManager.patrocinios in
			// memory and is not saved here.
			if (purchases[i].productId == "mdlifemember" || purchases[i].productId == "mblifemember")
			{
				if (purchases[i].purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
				{
					// tenemos el patron de vida comprado
					GameManager.patrocinios = 10000000;
				}
			}
		}
		
		for( int i = 0; i < skus.Count; i++ )
		{
			Debug.Log("------------------------- Precios: " + skus[i].productId);
			Debug.Log("------------------------- Precios: " + skus[i].price);
		// Each price is cleaned and then routed by id, so skus belonging to the other game are
		// ignored by Cargar_Precios.
		Cargar_Precios( skus[i].productId,limpiar_precio(skus[i].price));
		}
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
	}
	
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}
	
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "purchaseSucceededEvent: " + purchase );

		// The lifetime product is never consumed, so it stays owned and later inventory queries
		// can re-grant it. Comprado runs straight away, without waiting for
		// consumePurchaseSucceededEvent.
		if (purchase.productId != "mdlifemember" && purchase.productId != "mblifemember")
		{
			//SOlo los productos consumibles se consumen no podemos ejecutar un 
			//un consume del patron de vida, deberemos usar otra cosa
			GoogleIAB.consumeProduct( purchase.productId );
		}

		Comprado(purchase.productId);
	}
	
	
	void purchaseFailedEvent( string error, int response )
	{
		Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response );
		// Uses the id recorded by Comprar to close the right canvas without crediting anything.
		Error_fin(Tmp_Id);
		
	}
	
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
	}
	
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
		// By this point Comprado has already credited the purchase and closed the canvas. This
		// call only runs Fin_trabajo again for the id recorded by Comprar.
		Error_fin(Tmp_Id);
	}
	
}
