/*
 * Keeps all run state for a lane-dodging game in static fields and provides the steps that drive a
 * run. resolution_ch must run before res_update_game, which shifts each on-screen element by the
 * computed offsets to center a 420 by 720 layout. reset_var starts a run; after that,
 * power_deduct, gen_barrier and shoot_item_move advance it each time they are called, and
 * item_shoot spends the held item against barriers. Barriers live in slots 1 to 6 of the parallel
 * barrier arrays. barrier_texture is a scratch reference that most methods overwrite, so a caller
 * cannot rely on what it holds afterwards.
 */
using UnityEngine;

public static class game_class {
	 
	// Variable
	[System.NonSerialized]
	public static GUITexture barrier_texture;
	/// <summary>
	/// Active flag per barrier slot; every loop here indexes it 1 to 6.
	/// </summary>
	[System.NonSerialized]
	public static bool[] barrier_bool = new bool[8];
	/// <summary>
	/// Per-slot barrier positions in screen pixels, written when a barrier spawns; y starts at 720
	/// plus res_y, the top of the centered layout.
	/// </summary>
	[System.NonSerialized]
	public static int[] barrier_y = new int[]{720,720,720,720,720,720,720,720};
	/// <summary>
	/// x picks a lane: Random.Range(0,3) gives 0, 1 or 2, so x is 50, 150 or 250 plus res_x.
	/// </summary>
	[System.NonSerialized]
	public static int[] barrier_x = new int[]{50,50,50,50,50,50,50,50};
	/// <summary>
	/// Sprite number per slot, 1 to 5, loaded as the texture named barrier_ followed by that
	/// number.
	/// </summary>
	[System.NonSerialized]
	public static int[] barrier_type = new int[]{1,1,1,1,1,1,1,1,1,1,1};
	/// <summary>
	/// Next slot gen_barrier fills; it cycles from 1 to 6 and wraps back to 1.
	/// </summary>
	[System.NonSerialized]
	public static int barrier_no = 1;
	[System.NonSerialized]
	public static int user_live = 3;
	[System.NonSerialized]
	public static GUIText display_text;
	/// <summary>
	/// True while a projectile sprite is flying and shoot_item_move should advance it.
	/// </summary>
	[System.NonSerialized]
	public static bool user_shoot = false;
	/// <summary>
	/// Grows by one per power_deduct step; the share links show it in whole kilometers after
	/// dividing by 1000.
	/// </summary>
	[System.NonSerialized]
	public static float user_distance = 0;
	/// <summary>
	/// Held item: -1 at start and once the battery is empty (restart pending), 0 for none, 1 to 3
	/// from gen_item.
	/// </summary>
	[System.NonSerialized]
	public static int user_item = -1;
	/// <summary>
	/// Battery left; power_deduct spends one per call, and the value doubles as the battery bar's
	/// pixel height, full at 180.
	/// </summary>
	[System.NonSerialized]
	public static int user_power = 180;
	/// <summary>
	/// True before the first reset_var and again once power_deduct finds the battery empty.
	/// </summary>
	[System.NonSerialized]
	public static bool game_stop = true;
	/// <summary>
	/// Offsets that center the 420 by 720 layout; they stay 0 on screens no larger than that.
	/// </summary>
	[System.NonSerialized]
	public static int res_x = 0;
	[System.NonSerialized]
	public static int res_y = 0;
	/// <summary>
	/// Set by using a type 3 item and cleared by shoot_victory or by using another item.
	/// </summary>
	[System.NonSerialized]
	public static bool user_victory = false;
	
	/// <summary>
	/// Centers the layout by halving the spare space; for example, a 1080 wide screen gives (1080 -
	/// 420) / 2 = 330. An axis that is not larger keeps its previous offset.
	/// </summary>
	public static void resolution_ch(){
		if(Screen.width > 420){
			res_x = (Screen.width - 420) / 2;
		}
		if(Screen.height > 720){
			res_y = (Screen.height - 720) / 2;
		}
	}
	
	// Method
	public static void share_fb(){
		// Opens the Facebook feed dialog in the browser, with the run's distance as the
		// description.
		var app_id = "YOUR_FACEBOOK_APP_ID";
		var link = "https://play.google.com/store/apps/details?id=com.Obrefen.UPG";
		var picture = "";
		var name = "Ultraman Ginga UPG Adventure";
		var caption = "";
		var description_01 = "Result: ";
		// Floors after dividing, so 2500 counted steps read as 2km.
		var description_02 = "I've driven " + Mathf.Floor(user_distance / 1000).ToString() + "km in UPG Adventure.";
		var url = "https://www.facebook.com/dialog/feed?_path=feed&app_id=" + app_id + "&link=" + link + "&picture=" + picture + "&name=" + name + "&caption=" + description_01 + "&description=" + description_02 + "&redirect_uri=https%3A%2F%2Fwww.facebook.com";
         Application.OpenURL(url);
	}
	
	/// <summary>
	/// Opens a Twitter share page carrying the same whole-kilometer distance text.
	/// </summary>
	public static void share_twitter(){
		var description_02 = "I've driven " + Mathf.Floor(user_distance / 1000).ToString() + "km in Ginga UPG Adventure.";
		var url ="http://www.twitter.com/share?url=https://play.google.com/store/apps/details?id=com.Obrefen.UPG&text=" + description_02;
		Application.OpenURL(url);
	}
	
	/// <summary>
	/// Starts a new run. It parks barriers 1 to 6 at the top in random lanes, refills the battery,
	/// empties the item slot (0) and puts the cart's speed back to the start.
	/// </summary>
	public static void reset_var(){
		for (var barrier_serial = 1; barrier_serial <= 6; barrier_serial++){
		   barrier_texture = GameObject.Find("barrier_" + barrier_serial).GetComponent<GUITexture>();
		   barrier_bool[barrier_serial] = false;
		   barrier_x[barrier_serial] = Random.Range(0,3) * 100 + 50 + res_x;
		   barrier_y[barrier_serial] = 720 + res_y;
		   barrier_texture.pixelInset = new Rect(barrier_x[barrier_serial], barrier_y[barrier_serial], 0, 0);
		}
		user_distance = 0;
		user_power = 180;
		user_item = 0;
		GameObject.Find("cart").GetComponent<cart_script>().extra_speed = 0;
		barrier_texture = GameObject.Find("item").GetComponent<GUITexture>();
		// Loads item_0, the empty-slot sprite, replacing the restart button that power_deduct put
		// there.
		barrier_texture.texture = (Texture)Resources.Load("item_" + user_item);
		GUITexture display_power = GameObject.Find("display_battery").GetComponent<GUITexture>();
		// Bar height equals user_power, so this redraws the bar full at 180 pixels.
		display_power.pixelInset = new Rect(display_power.pixelInset.x, display_power.pixelInset.y, 70, user_power);
		game_stop = false;
	}
	
	/// <summary>
	/// Adds the offsets to each element's current inset instead of setting it, so this must run
	/// once, after resolution_ch; a second call would shift everything again. Sizes are rewritten
	/// to fixed values.
	/// </summary>
	public static void res_update_game(){
		// Update BG
		barrier_texture = GameObject.Find("bg_game").GetComponent<GUITexture>();
		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x + res_x, barrier_texture.pixelInset.y + res_y, 420, 720);
		barrier_texture = GameObject.Find("button_fb").GetComponent<GUITexture>();
		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x + res_x, barrier_texture.pixelInset.y + res_y, 60, 60);
		barrier_texture = GameObject.Find("button_twitter").GetComponent<GUITexture>();
		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x + res_x, barrier_texture.pixelInset.y + res_y, 60, 60);
		
		// Update track
		barrier_texture = GameObject.Find("track").GetComponent<GUITexture>();
		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x + res_x, barrier_texture.pixelInset.y + res_y, 420, 1000);
		barrier_texture = GameObject.Find("frame").GetComponent<GUITexture>();
		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x + res_x, barrier_texture.pixelInset.y + res_y, 420, 720);
		
		// Update cart
		barrier_texture = GameObject.Find("cart").GetComponent<GUITexture>();
		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x + res_x, barrier_texture.pixelInset.y + res_y, 100, 100);
		barrier_texture = GameObject.Find("button_left").GetComponent<GUITexture>();
		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x + res_x, barrier_texture.pixelInset.y + res_y, 100, 100);
		barrier_texture = GameObject.Find("button_right").GetComponent<GUITexture>();
		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x + res_x, barrier_texture.pixelInset.y + res_y, 100, 100);
		
		// Update Display
		barrier_texture = GameObject.Find("monitor").GetComponent<GUITexture>();
		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x + res_x, barrier_texture.pixelInset.y + res_y, 266, 120);
		barrier_texture = GameObject.Find("display_battery").GetComponent<GUITexture>();
		// The battery bar's height is also put back to its full 180 here.
		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x + res_x, barrier_texture.pixelInset.y + res_y, 70, 180);
		barrier_texture = GameObject.Find("battery_symbol").GetComponent<GUITexture>();
		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x + res_x, barrier_texture.pixelInset.y + res_y, 100, 100);
		barrier_texture = GameObject.Find("item_shoot").GetComponent<GUITexture>();
		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x + res_x, barrier_texture.pixelInset.y + res_y, 100, 100);
		barrier_texture = GameObject.Find("item").GetComponent<GUITexture>();
		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x + res_x, barrier_texture.pixelInset.y + res_y, 80, 80);
		display_text = GameObject.Find("display_distance").GetComponent<GUIText>();
		// Text is placed through pixelOffset rather than pixelInset, so that is what gets shifted.
		display_text.pixelOffset = new Vector2(display_text.pixelOffset.x + res_x, display_text.pixelOffset.y + res_y);
	}
	
	/// <summary>
	/// First frees any slot whose barrier has scrolled to -100 plus res_y or lower. It then
	/// respawns slot barrier_no at the top, whether or not that slot was still active.
	/// </summary>
	public static void gen_barrier(){
		for (var barrier_serial = 1; barrier_serial <= 6; barrier_serial++){
		   barrier_texture = GameObject.Find("barrier_" + barrier_serial).GetComponent<GUITexture>();
		   if(barrier_texture.pixelInset.y <= -100 + res_y){
		   		barrier_bool[barrier_serial] = false;
		   }
		}
		barrier_x[barrier_no] = Random.Range(0,3) * 100 + 50 + res_x;
		barrier_y[barrier_no] = 720 + res_y;
		// Range(1,6) yields 1 to 5, and a 2, 4 or 5 is rolled once more. So 1 and 3 each come up
		// with chance 1/5 + 3/5 × 1/5 = 8/25, and 2, 4 and 5 each with 3/25.
		barrier_type[barrier_no] = Random.Range(1,6);
		if(barrier_type[barrier_no] == 4 || barrier_type[barrier_no] == 2 || barrier_type[barrier_no] == 5){
			barrier_type[barrier_no] = Random.Range(1,6);
		}
		barrier_bool[barrier_no] = true;
		barrier_texture = GameObject.Find("barrier_" + barrier_no).GetComponent<GUITexture>();
		barrier_texture.texture = (Texture)Resources.Load("barrier_" + barrier_type[barrier_no]);
		barrier_texture.pixelInset = new Rect(barrier_x[barrier_no], barrier_y[barrier_no], 0, 0);
		// Advances the ring: after slot 6, the next spawn reuses slot 1.
		barrier_no++;
		if(barrier_no == 7){
			barrier_no = 1;
		}
	}
	
	/// <summary>
	/// Picks item 1, 2 or 3 and shows its sprite in the item slot.
	/// </summary>
	public static void gen_item(){
		user_item = Random.Range(1,4);
		barrier_texture = GameObject.Find("item").GetComponent<GUITexture>();
		barrier_texture.texture = (Texture)Resources.Load("item_" + user_item);
	}
	
	/// <summary>
	/// While power remains, each call adds one distance unit and shrinks the bar by one pixel, so a
	/// full battery lasts 180 calls. The 181st call stops the game, marks the item -1 and shows the
	/// restart button; item_click turns a click on it into reset_var.
	/// </summary>
	public static void power_deduct(){
		var display_power = GameObject.Find("display_battery").GetComponent<GUITexture>();
		if(user_power > 0){
			user_distance = user_distance + 1;
			user_power--;
			display_power.pixelInset = new Rect(display_power.pixelInset.x, display_power.pixelInset.y, 70, user_power);
		}else{
			game_stop = true;
			user_power = 0;
			display_power.pixelInset = new Rect(display_power.pixelInset.x, display_power.pixelInset.y, 70, user_power);
			user_item = -1;
			barrier_texture = GameObject.Find("item").GetComponent<GUITexture>();
			barrier_texture.texture = (Texture)Resources.Load("button_restart");
		}
	}
	
	/// <summary>
	/// Launches the victory projectile from y 120 plus res_y, clears barriers in the cart's lane as
	/// item 1 does, then ends victory mode.
	/// </summary>
	public static void shoot_victory(){
		barrier_texture = GameObject.Find("item_shoot").GetComponent<GUITexture>();
		barrier_texture.texture = (Texture)Resources.Load("item_shoot_3");
		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x, 120 + res_y, 100, 100);
		user_shoot = true;
		for (var barrier_serial = 1; barrier_serial <= 6; barrier_serial++){
			var cart_texture = GameObject.Find("cart").GetComponent<GUITexture>();
			var barrier_texture_compare = GameObject.Find("barrier_" + barrier_serial).GetComponent<GUITexture>();
			// Lanes are compared by exact x and y is not checked, so a barrier in the cart's lane
			// is cleared at any height.
			if(cart_texture.pixelInset.x == barrier_texture_compare.pixelInset.x){
				barrier_bool[barrier_serial] = false;
		   		barrier_texture = GameObject.Find("barrier_" + barrier_serial).GetComponent<GUITexture>();
				// Parking at -100 plus res_y matches the threshold at which gen_barrier treats a
				// barrier as scrolled off.
				barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x, -100 + res_y, 0, 0);
			}
		}
		user_victory = false;
	}
	
	/// <summary>
	/// Does nothing when the slot is empty (0). Item 1 clears barriers in the cart's lane, item 3
	/// shows the victory sprite and sets user_victory, and other items clear every slot. The slot
	/// is emptied afterwards.
	/// </summary>
	public static void item_shoot(){
		if(user_item != 0){
			barrier_texture = GameObject.Find("item_shoot").GetComponent<GUITexture>();
			barrier_texture.texture = (Texture)Resources.Load("item_shoot_" + user_item);
			barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x, 220 + res_y, 100, 100);
			user_shoot = true;
			if(user_item == 3){
				barrier_texture = GameObject.Find("item_shoot").GetComponent<GUITexture>();
				barrier_texture.texture = (Texture)Resources.Load("cart_victory");
				barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x, 220 + res_y, 100, 100);
				user_victory = true;
				// Keeps shoot_item_move from advancing the victory sprite, so it stays at 220 plus
				// res_y.
				user_shoot = false;
			}else{
				for (var barrier_serial = 1; barrier_serial <= 6; barrier_serial++){
					if(user_item == 1){
						var cart_texture = GameObject.Find("cart").GetComponent<GUITexture>();
						var barrier_texture_compare = GameObject.Find("barrier_" + barrier_serial).GetComponent<GUITexture>();
						if(cart_texture.pixelInset.x == barrier_texture_compare.pixelInset.x){
							barrier_bool[barrier_serial] = false;
					   		barrier_texture = GameObject.Find("barrier_" + barrier_serial).GetComponent<GUITexture>();
							barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x, -100 + res_y, 0, 0);
						}
					}else{
						// Any item other than 1 and 3 reaches here and clears every slot, whatever
						// its lane.
						barrier_bool[barrier_serial] = false;
				   		barrier_texture = GameObject.Find("barrier_" + barrier_serial).GetComponent<GUITexture>();
				   		barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x, -100 + res_y, 0, 0);
					}
				}
				user_victory = false;
			}
			// The slot is emptied for every item, including 3.
			user_item = 0;
			barrier_texture = GameObject.Find("item").GetComponent<GUITexture>();
			barrier_texture.texture = (Texture)Resources.Load("item_0");
		}
	}
	
	/// <summary>
	/// Moves the projectile up 8 pixels per call until it passes 600 plus res_y. From 220 that
	/// takes 48 calls (220 + 384 = 604); from shoot_victory's 120 it takes 61 (120 + 488 = 608).
	/// </summary>
	public static void shoot_item_move(){
		if(user_shoot){
			barrier_texture = GameObject.Find("item_shoot").GetComponent<GUITexture>();
			barrier_texture.pixelInset = new Rect(barrier_texture.pixelInset.x, barrier_texture.pixelInset.y + 8, 100, 100);
			if(barrier_texture.pixelInset.y > 600 + res_y){
				barrier_texture.texture = (Texture)Resources.Load("null");
				user_shoot = false;
			}
		}
	}
	
	public static void Main() {
	}

}
