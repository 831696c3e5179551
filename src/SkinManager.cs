/*
 * Awake stores the latest instance in a static field. A static lookup maps car numbers 1 to 22 to
 * fixed skin key strings, and any other number returns the text "null".
 */
using UnityEngine;

public class SkinManager : MonoBehaviour {

    public static SkinManager skinManagerScript;

    void Awake()
    {
        skinManagerScript = this;
    }

    /// <summary>
    /// The numbers do not follow one pattern of suffixes. For example, 3 and 4 give Minauber2 then
    /// Minauber1, while 11 and 12 give MiniClaren1 then MiniClaren2.
    /// </summary>
    public static string damePlayPrefDelCoche(int num)
    {
        switch (num)
        {
            case 1:
                return "Skin_Ivanovich";
            case 2:
                return "Skin_MiniDriver";
            case 3:
                return "Skin_Minauber2";
            case 4:
                return "Skin_Minauber1";
            case 5:
                return "Skin_Minotus2";
            case 6:
                return "Skin_Minotus1";
            case 7:
                return "Skin_MiniRosso2";
            case 8:
                return "Skin_MiniRosso1";
            case 9:
                return "Skin_ForceMini2";
            case 10:
                return "Skin_ForceMini1";
            case 11:
                return "Skin_MiniClaren1";
            case 12:
                return "Skin_MiniClaren2";
            case 13:
                return "Skin_Minirrari1";
            case 14:
                return "Skin_Minirrari2";
            case 15:
                return "Skin_Miniams1";
            case 16:
                return "Skin_Miniams2";
            case 17:
                return "Skin_MiniBull2";
            case 18:
                return "Skin_MiniBull1";
            case 19:
                return "Skin_Minicedes2";
            case 20:
                return "Skin_Minicedes1";
            case 21:
                return "Skin_Minior2";
            case 22:
                return "Skin_Minior1";
        }

        // A non-null string, so callers that get this for an unknown car see a key named "null"
        // and no exception.
        return "null";
    }
}
