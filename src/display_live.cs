/*
 * Each frame, writes game_class.user_live into the display_live text, formatted by
 * Convert.ToString using the current culture.
 */
using System;
using UnityEngine;
                              
public class display_live : MonoBehaviour
{
    public void Start()
    {
    }
    public void Update()
    {
        GUIText liveObj;
        liveObj = (GUIText)GameObject.Find("display_live").GetComponent(typeof(GUIText));
        liveObj.text = System.Convert.ToString(game_class.user_live);
    }
    public void Main()
    {
    }
}
