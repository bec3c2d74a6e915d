/*
 * Shows a promotion image for another game, but only when the game manager enables it and has both
 * a link and a texture. The image slides into view, and play pauses once it arrives. Both button
 * handlers slide the image back off screen and set the time scale back to 1. One of them also
 * opens the promoted link.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShowImage : MonoBehaviour
{
    public GameObject imageToDisplay;
    public string mygamelink;
    
    void Start()
    {

    }

    void Update()
    {
       
    }

    public void showimage()
    {
       

        // Builds this app's own store page so that the promotion is skipped when it would
        // advertise the running game.
        mygamelink = "https://play.google.com/store/apps/details?id=" + Application.identifier;
      if(GameManager.Instance.boolyesno == "true" && GameManager.Instance.link != null && GameManager.Instance.texture != null &&  mygamelink != GameManager.Instance.link )
        { 
         imageToDisplay.transform.GetChild(0).GetComponent<Image>().sprite = Sprite.Create(GameManager.Instance.texture, new Rect(0.0f, 0.0f, GameManager.Instance.texture.width , GameManager.Instance.texture.height), new Vector2(0.0f, 0.0f));
        imageToDisplay.transform.DOLocalMoveX(0f, 0.7f).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            Time.timeScale = 0;
        });
           
        }
        else
        {
            Debug.Log("inside the function");
        }

    }
    public void crossbutton()
    {
        imageToDisplay.transform.DOLocalMove(new Vector3(-11112.95f , -1.66f, 1f), 0.7f).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(() =>
        {
        });
        // Time resumes right after the tween starts, so the slide-out plays instead of staying
        // frozen at zero time scale.
        Time.timeScale = 1;
    }

    public void addbutton()
    {
        imageToDisplay.transform.DOLocalMove(new Vector3(-11112.95f, -1.66f, 1f), 0.7f).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(() =>
        {
        });
        Time.timeScale = 1;
        Application.OpenURL(GameManager.Instance.link);
    }


}
