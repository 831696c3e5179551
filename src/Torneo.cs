using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Settings of one track: grid, difficulty, permitted vehicles, prizes and entry requirements. No
/// values are range-checked.
/// </summary>
public class Torneo : MonoBehaviour {
   
   //Datos basicos del mapa
    public int numNivel;
    public string nombreNivel;

    //Efectos adicionales
    public int lluvia;
    public int noche;

    public int circuito;
    
    //El numero de vueltas
    public int vueltas;

    //Parrilla
    public List<Parrilla> parrilla = new List<Parrilla>();

    //Dificultad
    public List<Dificultad> dificultad = new List<Dificultad>();


    //Coches permitidos en el nivel
    public List<Parrilla> cochesPermitidos = new List<Parrilla>();

    //Premios al terminar el nivel
    public int premio1, premio2, premio3, multPatrocinio;

    //Desbloqueado con x nivel
    public int desbloqueadoConNivel;

    //Patrocinio obligatorio
    public int patrocinioObligatorio;

    //Estrellas que has de tener antes de acceder a una pista
    public int estrellasNecesariasParaPoderJugar;

    //Engineshares recomendado y exigido de la pista
    public int porcentajeEngineRecomendado;
    public int porcentajeEngineExigido;

    /// <summary>
    /// Copies each argument into its matching field in order. Counts, prizes and percentages are
    /// kept exactly as given.
    /// </summary>
    public Torneo(int newNumNivel, string newNombreNivel, int newLluvia, int newNoche, int newCircuito, int newVueltas, 
                    List<Parrilla> newParrilla, List<Dificultad> newDificultad, List<Parrilla> newCochesPermitidos,
                    int newPremio1, int newPremio2, int newPremio3, int newMultPatrocinio, int newDesbloqueadoConNivel, 
                    int newPatrocicionObligatorio, int newEstrellasNecesariasParaPoderJugar, int newPorcentajeEngineRecomendado,
        int newPorcentajeEngineExigido){

        numNivel = newNumNivel;
        nombreNivel = newNombreNivel;
        lluvia = newLluvia;
        noche = newNoche;
        circuito = newCircuito;
        vueltas = newVueltas;

        // The lists are kept by reference, not copied, so later changes made by the caller show up
        // here. A null argument replaces the empty list created above.
        parrilla = newParrilla;
        dificultad = newDificultad;

        cochesPermitidos = newCochesPermitidos;

        premio1 = newPremio1;
        premio2 = newPremio2;
        premio3 = newPremio3;
        multPatrocinio = newMultPatrocinio;

        desbloqueadoConNivel = newDesbloqueadoConNivel;
        patrocinioObligatorio = newPatrocicionObligatorio;
        estrellasNecesariasParaPoderJugar = newEstrellasNecesariasParaPoderJugar;
        porcentajeEngineRecomendado = newPorcentajeEngineRecomendado;
        porcentajeEngineExigido = newPorcentajeEngineExigido;
        
    }

   
}
