/*
 * A click on this object only calls game_class.share_fb.
 */
using UnityEngine;
                              
public class button_share : MonoBehaviour
{
    public void Start()
    {
    }
    public void OnMouseDown()
    {
        game_class.share_fb();
    }
    public void Main()
    {
    }
}
