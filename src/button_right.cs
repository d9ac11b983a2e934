/*
 * Moves the cart and item_shoot 100 pixels right on click, but only while the cart's x is at most
 * 150 past res_x.
 */
using UnityEngine;
                              
public class button_right : MonoBehaviour
{
    public void Start()
    {
    }
    public void OnMouseDown()
    {
        GUITexture cartObj;
        cartObj = (GUITexture)GameObject.Find("cart").GetComponent(typeof(GUITexture));
        if(cartObj.pixelInset.x<=150+game_class.res_x)
        {
            // Each move resets width and height to 100; starting from 150+res_x, the cart reaches
            // 250+res_x and then stops.
            cartObj.pixelInset = new Rect(cartObj.pixelInset.x+100,cartObj.pixelInset.y,100,100);
            cartObj = (GUITexture)GameObject.Find("item_shoot").GetComponent(typeof(GUITexture));
            cartObj.pixelInset = new Rect(cartObj.pixelInset.x+100,cartObj.pixelInset.y,100,100);
        }
    }
    public void Main()
    {
    }
}
