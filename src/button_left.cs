/*
 * Moves the cart and the item_shoot texture 100 pixels left on click, but only while the cart's x
 * is at least 150 past res_x.
 */
using UnityEngine;
                              
public class button_left : MonoBehaviour
{
    public void Start()
    {
    }
    public void OnMouseDown()
    {
        GUITexture cartObj;
        cartObj = (GUITexture)GameObject.Find("cart").GetComponent(typeof(GUITexture));
        // Starting from 150+res_x, the cart reaches 50+res_x and then stops.
        if(cartObj.pixelInset.x>=150+game_class.res_x)
        {
            cartObj.pixelInset = new Rect(cartObj.pixelInset.x-100,cartObj.pixelInset.y,100,100);
            cartObj = (GUITexture)GameObject.Find("item_shoot").GetComponent(typeof(GUITexture));
            cartObj.pixelInset = new Rect(cartObj.pixelInset.x-100,cartObj.pixelInset.y,100,100);
        }
    }
    public void Main()
    {
    }
}
