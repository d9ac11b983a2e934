/*
 * Runs the game loop on each physics step while game_stop is false. The loop scrolls the track,
 * moves shot items, and moves six barriers down, checking each barrier against the cart. A hit
 * costs power, calls shoot_victory, adds power or spawns an item, depending on the barrier type. A
 * step counter speeds the scene up and spawns barrier batches, and power is deducted at the end of
 * each step.
 */
using UnityEngine;
                              
public class cart_script : MonoBehaviour
{
    /// <summary>
    /// Counts the steps since the last barrier batch.
    /// </summary>
    public int counter;
    /// <summary>
    /// Adds to both the track's 1-pixel fall and the barriers' 8-pixel fall on each step.
    /// </summary>
    public float extra_speed;
    public void Start()
    {
        // Resolution is set before the first batch, because the positions below are offsets from
        // res_x and res_y.
        game_class.resolution_ch();
        game_class.res_update_game();
        game_class.gen_barrier();
    }
    public void OnMouseDown()
    {
    }
    public void FixedUpdate()
    {
        if (!(game_class.game_stop))
        {
            GUITexture trackObj;
            trackObj = (GUITexture)GameObject.Find("track").GetComponent(typeof(GUITexture));
            // Once the track goes past y -80, it jumps back to res_y, which gives a repeating
            // scroll.
            if (trackObj.pixelInset.y>-80)
            {
                trackObj.pixelInset = new Rect(trackObj.pixelInset.x,trackObj.pixelInset.y-1-extra_speed,420,1000);
            }
            else
            {
                trackObj.pixelInset = new Rect(trackObj.pixelInset.x,0+game_class.res_y,420,1000);
            }
            game_class.shoot_item_move();
            int i;
            for(i = 1;i<=6;i++)
            {
                GUITexture barrierObj;
                barrierObj = (GUITexture)GameObject.Find("barrier_"+i).GetComponent(typeof(GUITexture));
                if (game_class.barrier_bool[i])
                {
                    // The size tests use y from before this step's move. Outside res_y+5 to
                    // 620+res_y the barrier has zero size; inside that range it is 100 by 100.
                    if (barrierObj.pixelInset.y>620+game_class.res_y)
                    {
                        barrierObj.pixelInset = new Rect(barrierObj.pixelInset.x,barrierObj.pixelInset.y-8-extra_speed,0,0);
                    }
                    else if (barrierObj.pixelInset.y<game_class.res_y+5)
                    {
                        barrierObj.pixelInset = new Rect(barrierObj.pixelInset.x,barrierObj.pixelInset.y-8-extra_speed,0,0);
                    }
                    else
                    {
                        barrierObj.pixelInset = new Rect(barrierObj.pixelInset.x,barrierObj.pixelInset.y-8-extra_speed,100,100);
                    }
                    GUITexture cartObj;
                    cartObj = (GUITexture)GameObject.Find("cart").GetComponent(typeof(GUITexture));
                    // A hit needs y strictly between res_y+30 and res_y+130 and the same x as the
                    // cart.
                    if (barrierObj.pixelInset.y<130+game_class.res_y)
                    {
                        if (barrierObj.pixelInset.y>30+game_class.res_y)
                        {
                            if (barrierObj.pixelInset.x==cartObj.pixelInset.x)
                            {
                                if (!(game_class.barrier_type[i]==2 || game_class.barrier_type[i]==4))
                                {
                                    if (game_class.user_victory)
                                    {
                                        game_class.shoot_victory();
                                    }
                                    else
                                    {
                                        // Any type other than 2 and 4 costs 50 power, or 70 for
                                        // type 5.
                                        game_class.user_power-=50;
                                        if (game_class.barrier_type[i]==5)
                                        {
                                            game_class.user_power-=20;
                                        }
                                    }
                                }
                                else if (game_class.barrier_type[i]==2 && game_class.user_power<180)
                                {
                                    // Type 2 adds 5 power only while power is below 180, and the
                                    // battery height follows the power.
                                    game_class.user_power+=5;
                                    GUITexture batteryObj;
                                    batteryObj = (GUITexture)GameObject.Find("display_battery").GetComponent(typeof(GUITexture));
                                    batteryObj.pixelInset = new Rect(batteryObj.pixelInset.x,batteryObj.pixelInset.y,70,game_class.user_power);
                                }
                                else if (game_class.barrier_type[i]==4)
                                {
                                    game_class.gen_item();
                                }
                                // Every hit, of any type, hides the barrier at y -100.
                                barrierObj.pixelInset = new Rect(barrierObj.pixelInset.x,-100,0,0);
                            }
                        }
                    }
                }
            }
            this.counter++;
            // extra_speed rises by 0.5 with each batch. At extra_speed 0 a new batch comes every 26
            // steps, and at 4 every 6 steps.
            if (this.counter>25/(1+extra_speed))
            {
                this.counter = 0;
                extra_speed = extra_speed+0.5f;
                game_class.gen_barrier();
            }
            // Power is deducted once per running step, after the collision checks.
            game_class.power_deduct();
        }
    }
    public void Main()
    {
    }
}
