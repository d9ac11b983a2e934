/*
 * When clicked, restarts the game if user_item is -1, then spends the held item through
 * item_shoot.
 */
using UnityEngine;

[System.Serializable]
public class item_click : MonoBehaviour {
	public virtual void Start () {
	}
	
	public virtual void OnMouseDown () {
		if(game_class.user_item == -1){
       		game_class.reset_var();
		}
		game_class.item_shoot();
	}
	
	public virtual void Main() {
	}

}
