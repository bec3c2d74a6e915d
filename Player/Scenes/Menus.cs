/*
 * Builders of the title (0), the level select (1) and the gallery (17).
 */
using UnityEngine;

public static partial class Scenes
{
    static void Scene0()
    {
        // The privacy panel holds the ok button as its child, so deactivating the panel
        // deactivates the button with it.
        MainMenu menu = Script<MainMenu>("MainMenu");
        GameObject privacy = Obj("privacy");
        menu.privacyBtnCheck = privacy;
        Button("ok", menu.gameObject, null, null, "okBtn", 0f, -1.5f, privacy);
        // Play and the privacy button stay off until the privacy panel is accepted.
        Button("Play", menu.gameObject, "playBtn", null, "play", -0.53f, -5f).enabled = false;
        Button("privacybtn", menu.gameObject, null, null, "privacyBtn", 4f, -2.6f).enabled = false;
        menu.MoreGameButton = Button("more", menu.gameObject, null, null, "MoreGameBtn", 4f, 2.6f).gameObject;
        Button("kefu", menu.gameObject, null, null, "KeFu", -4f, 2.6f);

        // The exit dialog stands at x 10, to the right of the title's buttons. Its three buttons
        // are children at local positions, so they move with it.
        GameObject exit = Script<ExitDialog>("exit").gameObject;
        exit.transform.position = new Vector3(10f, 0f, 0f);
        Button("yes", exit, null, null, "BtnYes", -1f, -1f, exit);
        Button("no", exit, null, null, "BtnNo", 1f, -1f, exit);
        Button("rate", exit, null, null, "BtnRate", 0f, -2f, exit);

        Script<LoadImage>("LoadImage");
    }

    static void Scene1()
    {
        LevelSelect select = Script<LevelSelect>("LevelSelect");
        select.Chummi = Obj("Chummi");
        // The buttons pop in from nothing.
        Button("land", select.gameObject, "playLand", null, "tapSel", -2f, -1f, argument: 1).transform.localScale = Vector3.zero;
        Button("water", select.gameObject, "playSea", null, "tapSel", 2f, -1f, argument: 2).transform.localScale = Vector3.zero;
        Obj("bar", 0f, -2.5f).AddComponent<tk2dClippedSprite>();
    }

    static void Scene17()
    {
        Scene2 gallery = Script<Scene2>("Scene2");
        Button("NextBtn", gallery.gameObject, null, null, "NextBtn", 4f, -2.5f).gameObject.AddComponent<tk2dSprite>();
        Button("BackBtn", gallery.gameObject, null, null, "BackBtn", -4f, -2.5f).gameObject.AddComponent<tk2dSprite>();
        Obj("Objs");
    }
}
