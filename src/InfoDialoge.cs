/*
 * Shows a message panel and can remember one or several extra objects, which are hidden together
 * with it when HideDialoges runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class InfoDialoge : MonoBehaviour {
    
    public Text infoText;
    public GameObject infoDialogeMenu;

    [SerializeField]
    GameObject extraDialogeToHide;
    [SerializeField]
    List<GameObject> extraDialogesToHide ;

    public void ShowInformation(string msg)
    {
        infoText.text = msg;
        infoDialogeMenu.SetActive(true);
    }
    public void ShowInformation(string msg, GameObject extraObj)
    {
        infoText.text = msg;
        infoDialogeMenu.SetActive(true);
        // Replaces any object stored by an earlier call rather than adding to it.
        extraDialogeToHide = extraObj;
    }
    public void ShowInformation(string msg, List<GameObject> extraObjs)
    {
        infoText.text = msg;
        infoDialogeMenu.SetActive(true);
        extraDialogesToHide = extraObjs;
    }
    
    public void HideDialoges()
    {
        infoDialogeMenu.SetActive(false);
        if (extraDialogeToHide != null)
        {
            extraDialogeToHide.SetActive(false);
        }
        if (extraDialogesToHide.Count > 0)
        {
            foreach(GameObject extraDialogeToHide in extraDialogesToHide)
            {
                extraDialogeToHide.SetActive(false);
            }
        }

        // Resets both extra targets so that a later message shown without extras does not hide
        // objects left from an earlier call.
        extraDialogeToHide = null;
        extraDialogesToHide = new List<GameObject>();

        // Any Splash in the scene is told GDPRDone each time the dialog closes, whichever message
        // was shown.
        var splash = FindObjectOfType<Splash>();//to execute the call on splash
        if (splash)
        {
            splash.GDPRDone();
        }
    }
}
