/*
 * Links the on-screen controls to the player controller. Button down and up handlers set and clear
 * its turn, accelerator and brake flags, and the flag stays set until the matching up event. The
 * choice between tilt and touch steering sets the control mode and a starting speed of 8. Camera
 * buttons switch between the head and eye camera objects, and the canvas car body shows only in
 * eye view. Each frame that body shrinks while the accelerator is held, grows back when released,
 * and leans with the device's tilt.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameOnclickCanves : MonoBehaviour {
    playerControler player;
    Text ScoreText;
    public GameObject playerBody;
    public GameObject playerCanvesBody;
    public Animator playerAnimator;
    Transform maincamera;
    RectTransform Carbody;
    float carBodyPosition;
    public GameObject touchpanal;
    public GameObject selectControlpanal;
    public GameObject acclarationbtn;
    public GameObject breakbtn;
    public GameObject camreaHead;
    public GameObject camreaEye;
    public GameObject btnHead;
    public GameObject btnEye;
    // Use this for initialization
    void Start ()
    {
         player = GameObject.Find("player").GetComponent<playerControler>();
        maincamera = camreaHead.transform;
        Carbody = playerCanvesBody.GetComponent<RectTransform>();
        // The canvas body starts hidden to match the head camera being the default view.
        carBodyPosition = playerCanvesBody.transform.position.x;
        playerCanvesBody.SetActive(false);
     }
	
	// Update is called once per frame
	void Update () {
        if (playerAnimator == null && player.gameover)
        {
            if (camreaEye.transform.eulerAngles.z < 90)
            {
            }
            if (camreaHead.transform.eulerAngles.z < 90)
            {
            }
        }

        if (player.accaratorDn)
        {
            // Shrinks 0.005 per frame and stops once x is no longer above 0.9, about twenty frames
            // from full size.
            if (Carbody.transform.localScale.x > 0.9f)
            {
                Carbody.transform.localScale = new Vector3(Carbody.transform.localScale.x - 0.005f, Carbody.transform.localScale.y - 0.005f,1);
            }
        }
       
        if (!player.accaratorDn)
        {
            // Grows back at twice the shrink rate, about ten frames to return to 1.
            if (Carbody.transform.localScale.x < 1)
            {
                Carbody.transform.localScale = new Vector3(Carbody.transform.localScale.x + 0.01f, Carbody.transform.localScale.y + 0.01f,1);
            }
        }
        // Example: a sideways acceleration of 0.5 leans the body 4 degrees.
        Carbody.transform.localEulerAngles = new Vector3(0, 0, Input.acceleration.x * 8);
        
    }
    public void btnleftDn()
    {
        player.leftTurn = true;
    }
    public void btnleftUp()
    {
        player.leftTurn = false;
    }
    public void btnRightDn()
    {
        player.rightTurn = true;
    }
    public void btnRightUp()
    {
        player.rightTurn = false;
    }

    public void btnacclratorDn()
    {
        player.accaratorDn = true;
    }
    public void btnacclratorUp()
    {
        player.accaratorDn = false;
    }
    public void btnBreakDn()
    {
        player.breakDn = true;
    }
    public void btnBreakUP()
    {
        player.breakDn = false;
    }
    public void tild()
    {
        // Tilt mode leaves the touch panel as it is and only closes the selection panel.
        player.tild = true;

        selectControlpanal.SetActive(false);
        player.speed = 8;
    }
    /// <summary>
    /// Touch mode shows the touch panel and hides the separate accelerator and brake buttons.
    /// </summary>
    public void touch()
    {
        player.tild = false;
        touchpanal.SetActive(true);
        acclarationbtn.SetActive(false);
        breakbtn.SetActive(false);
        player.speed = 8;
        selectControlpanal.SetActive(false);
    }
    public void changeCamera()
    {
        // Acts only from head view, so a repeated tap does nothing.
        if(camreaHead.activeSelf)
        {
            playerCanvesBody.SetActive(true);
            btnEye.SetActive(true);
            btnHead.SetActive(false);
            camreaHead.SetActive(false);
            playerCanvesBody.SetActive(true);
            camreaEye.SetActive(true);
        }
    }
    public void changeCameraHead()
    {
        // The reverse switch, acting only from eye view.
        if (camreaEye.activeSelf)
        {
            playerCanvesBody.SetActive(false);
            btnEye.SetActive(false);
            btnHead.SetActive(true);
            camreaHead.SetActive(true);
            camreaEye.SetActive(false);
            playerCanvesBody.SetActive(false);
        }
    }
}
