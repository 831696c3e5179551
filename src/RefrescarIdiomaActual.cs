/*
 * Waits until other code raises StartGame.actualizarDatosIdiomas, then rewrites every linked UI
 * Text once from IdiomaManager lookups. It also rewrites the achievement titles and descriptions
 * stored in GameManager.listaLogros and fills the daily-challenge labels from the freshly
 * translated entry. It then asks other screens to refresh their own texts. Update is the only
 * caller of RefrescarIdioma. The two StartGame flags change only after the refresh returns, and
 * the component's GameObject is destroyed at the end of that frame, so each instance refreshes at
 * most once.
 */
using UnityEngine;
using UnityEngine.UI;

public class RefrescarIdiomaActual : MonoBehaviour {


	/// <summary>
	/// Every Text field here is written without a null check, so each must be linked in the
	/// Inspector. If one is missing, RefrescarIdioma throws partway and the flags stay unchanged,
	/// so Update retries on every later frame.
	/// </summary>
	public Text configuracion;
	public Text textTienda;
	public Text textPatrocinios;
	public Text textRecomienda;
	public Text textValorar;
	public Text textMasJuegos;
	public Text textSoporte;
	public Text textRecords;
	public Text textCreditos;
	public Text textMasOpciones;
	public Text textAtras;
	public Text textReset;
	public Text textGraficos;
	public Text textMusica;
	public Text textSonido;
	public Text textIdioma;
	/// <summary>
	/// Both platform variants of the menu's daily-challenge label get the same "Daily" text, so
	/// both must be linked even if only one is shown.
	/// </summary>
	public Text retoDelDiaMenu_IOS;
	public Text retoDelDiaMenu_AND;
	public Text retoDelDiaRDCanvas;
	public Text recompensaRDCanvas;
	public Text siguienteRetoDelDiaRDCanvas;
	public Text ListaDeRetosRDCanvas;
	public Text retosListaRetosCanvas;
	public Text AceptarListaRetosCanvas;
    /// <summary>
    /// Filled from the daily achievement only after listaLogros has been rewritten, so they show
    /// the new language.
    /// </summary>
    public Text tituloRetoDelDia;
    public Text descripcionRetoDelDia;



    // Use this for initialization
    void Start () {
	
	}

    // Update is called once per frame
    void Update()
    {
        // A static flag polled every frame, because the language data is loaded by other code at a
        // time this component cannot know.
        if (StartGame.actualizarDatosIdiomas)
        {
            RefrescarIdioma();
            // Set only after RefrescarIdioma returns without throwing, so it marks a completed
            // refresh.
            StartGame.jsonCargadoEnStartGame = true;
            // Cleared so a later frame does not repeat the work, even though the object is already
            // queued for destruction.
            StartGame.actualizarDatosIdiomas = false;
        }
    }

    /// <summary>
    /// Pulls every string again from IdiomaManager, rewrites the shared achievement data, and
    /// notifies MenuEntrada, DiffTemporadaCanvas and AchievementListAutoSize, in that order.
    /// </summary>
    void RefrescarIdioma()
    {
        configuracion.text = IdiomaManager.IdiomaKey("Configuracion");
        textTienda.text = IdiomaManager.IdiomaKey("Tienda");
        textPatrocinios.text = IdiomaManager.IdiomaKey("Patrocinios");
        textRecomienda.text = IdiomaManager.IdiomaKey("Recomienda");
        textValorar.text = IdiomaManager.IdiomaKey("Valorar");
        textMasJuegos.text = IdiomaManager.IdiomaKey("MasJuegos");
        textSoporte.text = IdiomaManager.IdiomaKey("Soporte");
        textRecords.text = IdiomaManager.IdiomaKey("Records");
        textCreditos.text = IdiomaManager.IdiomaKey("Creditos");
        textMasOpciones.text = IdiomaManager.IdiomaKey("Mas_Opciones");
        textAtras.text = IdiomaManager.IdiomaKey("Atras");
        // Adds the current quality name from Opciones after the translated label, giving
        // "<translated label>: <quality name>".
        textGraficos.text = IdiomaManager.IdiomaKey("Graficos") + ": " + Opciones.NombreCalidad();
        textReset.text = IdiomaManager.IdiomaKey("Reset");
        textMusica.text = IdiomaManager.IdiomaKey("Musica");
        textSonido.text = IdiomaManager.IdiomaKey("Sonido");
        // Takes the language's own display name from DameMiIdioma instead of looking up a key.
        textIdioma.text = IdiomaManager.DameMiIdioma();
        
        // GetComponent<Text>() on a Text gets a Text on the same GameObject, which is normally the
        // field itself.
        retoDelDiaMenu_AND.GetComponent<Text>().text = IdiomaManager.IdiomaKey("Daily");
        retoDelDiaMenu_IOS.GetComponent<Text>().text = IdiomaManager.IdiomaKey("Daily");

        retoDelDiaRDCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("Daily");
        siguienteRetoDelDiaRDCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("NextDaily");
        ListaDeRetosRDCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("AchievementList");
        retosListaRetosCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("Achievements");
        AceptarListaRetosCanvas.GetComponent<Text>().text = IdiomaManager.IdiomaKey("Aceptar");
        // Opens two rich-text size/color pairs and leaves the second pair open. Each branch below
        // appends the value and the closing "</color></size>".
        string prefijoRecompensa = "<size=30><color=white>" + IdiomaManager.IdiomaKey("AchievementReward") + "  </color></size><size=40><color=#000082>";
        // A completed daily achievement shows the "Archieved" text in place of the amount.
        if (DailyAchievement.logroDailyCompletado)
        {
            recompensaRDCanvas.text = prefijoRecompensa + IdiomaManager.IdiomaKey("Archieved") + "</color></size>";
        }
        else
        {
            // With recompensaLogro_Diario = 500, the label ends
            // "<color=#000082>500$</color></size>".
            recompensaRDCanvas.text = prefijoRecompensa + GameManager.recompensaLogro_Diario.ToString() + "$</color></size>";
        }
        // Outside MiniBikers, list index i takes keys numbered i+1, so index 0 reads
        // "AchievementTitle_1". Every entry in the list is covered, whatever its length.
        if (!StartGame.MiniBikers)
        {
            for (int i = 0; i < GameManager.listaLogros.Count; i++)
            {
                GameManager.listaLogros[i].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (i + 1).ToString());
                GameManager.listaLogros[i].description = IdiomaManager.IdiomaKey("AchievementText_" + (i + 1).ToString());
            }
        }
        else
        {
            // MiniBikers uses a fixed mapping for indices 0 to 37, so the list needs at least 38
            // entries or indexing throws. Entries past 37 keep their old text. Key numbers 20, 30,
            // 38, 39 and 41 are not used. Some entries take the "_MB" variant of a key.
            GameManager.listaLogros[0].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (1).ToString());
            GameManager.listaLogros[0].description = IdiomaManager.IdiomaKey("AchievementText_" + (1).ToString());

            GameManager.listaLogros[1].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (2).ToString());
            GameManager.listaLogros[1].description = IdiomaManager.IdiomaKey("AchievementText_" + (2).ToString());

            GameManager.listaLogros[2].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (3).ToString());
            GameManager.listaLogros[2].description = IdiomaManager.IdiomaKey("AchievementText_" + (3).ToString());

            GameManager.listaLogros[3].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (4).ToString());
            GameManager.listaLogros[3].description = IdiomaManager.IdiomaKey("AchievementText_" + (4).ToString());

            GameManager.listaLogros[4].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (5).ToString());
            GameManager.listaLogros[4].description = IdiomaManager.IdiomaKey("AchievementText_" + (5).ToString());

            // Index 5 reads "AchievementTitle_6_MB" and "AchievementText_6_MB".
            GameManager.listaLogros[5].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (6).ToString()+"_MB");
            GameManager.listaLogros[5].description = IdiomaManager.IdiomaKey("AchievementText_" + (6).ToString() + "_MB");

            GameManager.listaLogros[6].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (7).ToString());
            GameManager.listaLogros[6].description = IdiomaManager.IdiomaKey("AchievementText_" + (7).ToString());

            GameManager.listaLogros[7].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (8).ToString());
            GameManager.listaLogros[7].description = IdiomaManager.IdiomaKey("AchievementText_" + (8).ToString());

            GameManager.listaLogros[8].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (9).ToString());
            GameManager.listaLogros[8].description = IdiomaManager.IdiomaKey("AchievementText_" + (9).ToString());

            GameManager.listaLogros[9].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (10).ToString());
            GameManager.listaLogros[9].description = IdiomaManager.IdiomaKey("AchievementText_" + (10).ToString());

            GameManager.listaLogros[10].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (11).ToString() + "_MB");
            GameManager.listaLogros[10].description = IdiomaManager.IdiomaKey("AchievementText_" + (11).ToString() + "_MB");

            GameManager.listaLogros[11].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (12).ToString() + "_MB");
            GameManager.listaLogros[11].description = IdiomaManager.IdiomaKey("AchievementText_" + (12).ToString() + "_MB");

            GameManager.listaLogros[12].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (13).ToString() + "_MB");
            GameManager.listaLogros[12].description = IdiomaManager.IdiomaKey("AchievementText_" + (13).ToString() + "_MB");

            GameManager.listaLogros[13].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (14).ToString() + "_MB");
            GameManager.listaLogros[13].description = IdiomaManager.IdiomaKey("AchievementText_" + (14).ToString() + "_MB");

            GameManager.listaLogros[14].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (15).ToString() + "_MB");
            GameManager.listaLogros[14].description = IdiomaManager.IdiomaKey("AchievementText_" + (15).ToString() + "_MB");

            GameManager.listaLogros[15].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (16).ToString() + "_MB");
            GameManager.listaLogros[15].description = IdiomaManager.IdiomaKey("AchievementText_" + (16).ToString() + "_MB");

            GameManager.listaLogros[16].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (17).ToString() + "_MB");
            GameManager.listaLogros[16].description = IdiomaManager.IdiomaKey("AchievementText_" + (17).ToString() + "_MB");

            GameManager.listaLogros[17].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (18).ToString() + "_MB");
            GameManager.listaLogros[17].description = IdiomaManager.IdiomaKey("AchievementText_" + (18).ToString() + "_MB");

            GameManager.listaLogros[18].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (19).ToString() );
            GameManager.listaLogros[18].description = IdiomaManager.IdiomaKey("AchievementText_" + (19).ToString());

            // From here the key number is no longer index + 1: index 19 reads key 21.
            GameManager.listaLogros[19].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (21).ToString());
            GameManager.listaLogros[19].description = IdiomaManager.IdiomaKey("AchievementText_" + (21).ToString());

            GameManager.listaLogros[20].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (22).ToString() + "_MB");
            GameManager.listaLogros[20].description = IdiomaManager.IdiomaKey("AchievementText_" + (22).ToString() + "_MB");

            GameManager.listaLogros[21].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (23).ToString() + "_MB");
            GameManager.listaLogros[21].description = IdiomaManager.IdiomaKey("AchievementText_" + (23).ToString() + "_MB");

            GameManager.listaLogros[22].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (24).ToString() + "_MB");
            GameManager.listaLogros[22].description = IdiomaManager.IdiomaKey("AchievementText_" + (24).ToString() + "_MB");

            GameManager.listaLogros[23].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (25).ToString());
            GameManager.listaLogros[23].description = IdiomaManager.IdiomaKey("AchievementText_" + (25).ToString());

            GameManager.listaLogros[24].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (26).ToString()+"_MB");
            GameManager.listaLogros[24].description = IdiomaManager.IdiomaKey("AchievementText_" + (26).ToString()+"_MB");

            GameManager.listaLogros[25].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (27).ToString() + "_MB");
            GameManager.listaLogros[25].description = IdiomaManager.IdiomaKey("AchievementText_" + (27).ToString() + "_MB");

            GameManager.listaLogros[26].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (28).ToString());
            GameManager.listaLogros[26].description = IdiomaManager.IdiomaKey("AchievementText_" + (28).ToString());

            GameManager.listaLogros[27].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (29).ToString() + "_MB");
            GameManager.listaLogros[27].description = IdiomaManager.IdiomaKey("AchievementText_" + (29).ToString() + "_MB");

            GameManager.listaLogros[28].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (31).ToString());
            GameManager.listaLogros[28].description = IdiomaManager.IdiomaKey("AchievementText_" + (31).ToString());

            GameManager.listaLogros[29].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (32).ToString());
            GameManager.listaLogros[29].description = IdiomaManager.IdiomaKey("AchievementText_" + (32).ToString());

            GameManager.listaLogros[30].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (33).ToString());
            GameManager.listaLogros[30].description = IdiomaManager.IdiomaKey("AchievementText_" + (33).ToString());

            GameManager.listaLogros[31].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (34).ToString() );
            GameManager.listaLogros[31].description = IdiomaManager.IdiomaKey("AchievementText_" + (34).ToString());

            GameManager.listaLogros[32].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (35).ToString() + "_MB");
            GameManager.listaLogros[32].description = IdiomaManager.IdiomaKey("AchievementText_" + (35).ToString() + "_MB");

            GameManager.listaLogros[33].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (36).ToString() + "_MB");
            GameManager.listaLogros[33].description = IdiomaManager.IdiomaKey("AchievementText_" + (36).ToString() + "_MB");

            GameManager.listaLogros[34].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (37).ToString() );
            GameManager.listaLogros[34].description = IdiomaManager.IdiomaKey("AchievementText_" + (37).ToString());

            // Index 35 reads key 40, and the next entries read keys 42 and 43.
            GameManager.listaLogros[35].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (40).ToString() );
            GameManager.listaLogros[35].description = IdiomaManager.IdiomaKey("AchievementText_" + (40).ToString());

            GameManager.listaLogros[36].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (42).ToString());
            GameManager.listaLogros[36].description = IdiomaManager.IdiomaKey("AchievementText_" + (42).ToString());

            GameManager.listaLogros[37].title = IdiomaManager.IdiomaKey("AchievementTitle_" + (43).ToString() + "_MB");
            GameManager.listaLogros[37].description = IdiomaManager.IdiomaKey("AchievementText_" + (43).ToString() + "_MB");
        }


        // Read after the list is rewritten, so the title and description are in the new language.
        // indiceLogroDaily must be a valid index into listaLogros.
        DailyAchievement.logroActual = GameManager.listaLogros[DailyAchievement.indiceLogroDaily];
        tituloRetoDelDia.GetComponent<Text>().text = DailyAchievement.logroActual.title;
        descripcionRetoDelDia.GetComponent<Text>().text = DailyAchievement.logroActual.description;

        // Tells AchievementListAutoSize to rebuild its list from the updated titles and
        // descriptions.
        AchievementListAutoSize.tengoQueRecargarListaLogros = true;
        // These static script references must be set before this runs, or the call throws before
        // Destroy is reached.
        MenuEntrada.MenuEntradaScript.RefrescarTextos();
        DiffTemporadaCanvas.DiffTemporadaCanvasScript.RefrescarTextos();
        MenuEntrada.MenuEntradaScript.CartelesNew();
        // Unity runs Destroy after the current frame's updates, so the flag lines in Update still
        // run after this returns.
        Destroy(gameObject);
    }

}
