/*
 * Shows user_distance each frame in kilometres with one decimal that is truncated, not rounded;
 * for a float 2375 the text is 2.3km.
 */
using UnityEngine;
                              
public class display_distance : MonoBehaviour
{
    public void Start()
    {
    }
    public void Update()
    {
        GUIText distanceObj;
        distanceObj = (GUIText)GameObject.Find("display_distance").GetComponent(typeof(GUIText));
        distanceObj.text = (Mathf.Floor(game_class.user_distance/1000)).ToString()+"."+(Mathf.Floor((game_class.user_distance/1000-Mathf.Floor(game_class.user_distance/1000))*10)).ToString()+"km";
    }
    public void Main()
    {
    }
}
