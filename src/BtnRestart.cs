/*
 * Swaps the button's GUI texture to restartHover when the mouse enters and back to restart when it
 * leaves, and reloads the scene named nivel on click.
 */
using UnityEngine;

[System.Serializable()]
public class BtnRestart : MonoBehaviour
{
   
   public Texture2D restart;
   public  Texture2D restartHover; 
   // Use this for initialization
   public virtual void Start () {
    
    }
   
    
    public virtual void OnMouseEnter () {
    	guiTexture.texture=restartHover;
    }
    
    public virtual void OnMouseExit () {
    guiTexture.texture=restart;
    }
    
     public virtual void OnMouseDown () {
    Application.LoadLevel("nivel");
    }
}
