// Does the engine's part: builds the objects of the game's scene, attaches the scripts to them as
// the scene does, calls Start, and turns input lines into fixed steps and taps.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Scene
{
    static readonly string[] textures = { "bg_game", "button_fb", "button_twitter", "track", "frame", "cart", "button_left", "button_right", "monitor", "display_battery", "battery_symbol", "item_shoot", "item", "barrier_1", "barrier_2", "barrier_3", "barrier_4", "barrier_5", "barrier_6" };
    readonly Dictionary<string, Action> taps = new Dictionary<string, Action>();
    readonly cart_script cart;
    readonly display_distance distance;
    readonly display_live live;

    public Scene(int width, int height)
    {
        Screen.width = width;
        Screen.height = height;
        foreach (var name in textures)
        {
            new GameObject(name).AddComponent<GUITexture>();
        }
        new GameObject("display_distance").AddComponent<GUIText>();
        new GameObject("display_live").AddComponent<GUIText>();
        // The cart and the shot start in the middle lane.
        Texture("cart").pixelInset = new Rect(150, 0, 100, 100);
        Texture("item_shoot").pixelInset = new Rect(150, 0, 100, 100);

        cart = Attach<cart_script>("cart");
        taps["cart"] = cart.OnMouseDown;
        taps["item"] = Attach<item_click>("item").OnMouseDown;
        taps["button_left"] = Attach<button_left>("button_left").OnMouseDown;
        taps["button_right"] = Attach<button_right>("button_right").OnMouseDown;
        taps["button_fb"] = Attach<button_share>("button_fb").OnMouseDown;
        taps["button_twitter"] = Attach<button_share_twitter>("button_twitter").OnMouseDown;
        distance = Attach<display_distance>("display_distance");
        live = Attach<display_live>("display_live");
        // The other scripts' Start methods are empty.
        cart.Start();
    }

    static T Attach<T>(string name) where T : Component, new()
    {
        return GameObject.Find(name).AddComponent<T>();
    }

    static GUITexture Texture(string name)
    {
        return GameObject.Find(name).GetComponent<GUITexture>();
    }

    // A whole number runs that many fixed steps; an object's name taps it.
    public string Handle(string line)
    {
        line = line.Trim();
        if (int.TryParse(line, out var steps))
        {
            for (var i = 0; i < steps; i++)
            {
                cart.FixedUpdate();
            }
        }
        else if (taps.TryGetValue(line, out var tap))
        {
            tap();
        }
        else
        {
            Console.WriteLine("nothing to step or tap: " + line);
        }
        return Show();
    }

    // Runs the display scripts' Update, then gives one line for the screen.
    public string Show()
    {
        distance.Update();
        live.Update();
        var shot = Texture("item_shoot");
        var screen = "distance=" + GameObject.Find("display_distance").GetComponent<GUIText>().text
            + " lives=" + GameObject.Find("display_live").GetComponent<GUIText>().text
            + " battery=" + Texture("display_battery").pixelInset.height
            + " item=" + (Texture("item").texture?.name ?? "none")
            + " cart=" + Texture("cart").pixelInset.x
            + " shot=" + (shot.texture?.name ?? "none") + "," + shot.pixelInset.y;
        for (var i = 1; i <= 6; i++)
        {
            var barrier = Texture("barrier_" + i).pixelInset;
            if (barrier.width > 0)
            {
                screen += " barrier_" + i + "=" + barrier.x + "," + barrier.y;
            }
        }
        return screen;
    }
}
