/*
 * Slides the skin-preview camera along x between 0 and
 * GameManager.numeroSkinsDelCocheSeleccionado. Each integer x is one skin slot. A drag velocity
 * fades out each frame, and the clickLeft and clickRight flags step the camera toward the next or
 * previous slot.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SkinCamera : MonoBehaviour {

    public GameObject CanvasMonedas, pantallaLoading;

    Touch touch;

    [Range(0.01f,1.0f)]
    public float xSpeed = 0.5f;

    [Range(0.01f,10.0f)]
    public float smoothTime = 2f;


    /// <summary>
    /// Units per frame, added to position directly without scaling by frame time.
    /// </summary>
    float velocityX = 0.0f;
    /// <summary>
    /// The nearest whole slot, recomputed each frame before any step is taken.
    /// </summary>
    int  target;

    bool clickLeft, clickRight;

    void Start()
    {
        
    }


    // Update is called once per frame
    void Update()
    {
        target = Mathf.RoundToInt(transform.position.x);

        if(Input.touchCount == 1)
        {
            if(Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                touch = Input.GetTouch(0);
            }
        }


        // Eases velocity toward 0. With smoothTime 2 at 60 fps, about 3.3% is lost each frame.
        velocityX = Mathf.Lerp(velocityX, 0, Time.deltaTime * smoothTime);

        transform.position += new Vector3(velocityX, 0, 0);

        // These two clamps keep x within 0 to the number of skins, so drift cannot pass the first
        // or last slot.
        if (transform.position.x < 0f)
        {
            transform.position = new Vector3(0, transform.position.y, transform.position.z);
        }

        if (transform.position.x > GameManager.numeroSkinsDelCocheSeleccionado)
        {
            transform.position = new Vector3(GameManager.numeroSkinsDelCocheSeleccionado, transform.position.y, transform.position.z);
        }


        // clickLeft moves toward higher x, and clickRight toward lower x.
        if (clickLeft)
        {
            MoveNext();
        }
        if (clickRight)
        {
            MovePrevious();
        }
    }

    void MoveCamera()
    {

        // Dragging the mouse right moves the camera left, scaled by xSpeed.
        velocityX += xSpeed * -Input.GetAxis("Mouse X");
    }

    /// <summary>
    /// Only the "Skin_Sin_Dinero" event with b == 1 opens the coin canvas. Any other input is
    /// ignored.
    /// </summary>
    public void Aler_ev(string ev, int b)
    {
        if (ev == "Skin_Sin_Dinero")                    // ABRE LA PANTALLA DE TIENDA
        {
            if (b == 1)
            {
                Debug.Log("Ir A La Tienda");
                CanvasMonedas.SetActive(true);
            }
        }
    }

    public  void MoveNext()
    {
        // An exact float comparison: only a camera sitting exactly on the last slot stays put.
        if (transform.position.x == GameManager.numeroSkinsDelCocheSeleccionado)
        {
            transform.position = new Vector3(GameManager.numeroSkinsDelCocheSeleccionado, transform.position.y, transform.position.z);
            clickLeft = false;
        }
        else
        {
            // Moves at most 0.55 units toward the next slot. From x = 2.0 the target is 3, giving
            // 2.55. The flag is cleared, so only one step is taken.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(target + 1, transform.position.y, transform.position.z), 0.55f);
            clickLeft = false;
        }
    }

    public  void MovePrevious()
    {
        if (transform.position.x == 0)
        {
            transform.position = new Vector3(0, transform.position.y, transform.position.z);
            clickRight = false;
        } else {
            // From x = 2.0 this steps to 1.45 and clears the flag.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(target - 1, transform.position.y, transform.position.z), 0.55f);
            clickRight = false;
        }
    }

    public void Seleccionado (string str)
    {

    }
}
