/*
 * A click on this object only calls game_class.share_twitter.
 */
using UnityEngine;
                              
public class button_share_twitter : MonoBehaviour
{
    public void Start()
    {
    }
    public void OnMouseDown()
    {
        game_class.share_twitter();
    }
    public void Main()
    {
    }
}
