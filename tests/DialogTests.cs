/*
 * Shows and closes the game's dialogs and checks that each one hands the level map off (false)
 * when it opens and back (true) when it closes. The constructor points
 * DelegateManager.dlgHandleLevelMap at levelMap.Add, so every hand-off is recorded in order. The
 * tests cover the scaling DialogManager, stacked DialogShowHide popups where only the last close
 * returns the map, and DialogFade, a trigger that fades a panel in and out on the player's touch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Dialogs: shown and closed with the level map handed off and back.</summary>
public class DialogTests : GameTest
{
    /// <summary>
    /// Each value passed to the level-map delegate, in call order; the tests compare the whole
    /// sequence.
    /// </summary>
    readonly List<bool> levelMap = new List<bool>();

    public DialogTests()
    {
        DelegateManager.dlgHandleLevelMap = levelMap.Add;
    }

    [Fact]
    public void DialogManagerScalesInFromZeroWithItsShadowAndHandsTheMapBack()
    {
        var dialog = Scenes.On(Scenes.Dialog<DialogShop>("Dialog")).GetComponent<DialogManager>();
        // After its first step the dialog has hidden itself and its shadow, so it must be opened
        // explicitly.
        Engine.Step(0.05f);
        Assert.False(dialog.gameObject.activeSelf || dialog.shadown.activeSelf);
        dialog.ShowDialog();
        Assert.True(dialog.gameObject.activeSelf && dialog.shadown.activeSelf);
        // The root grows from 0 to full size over 0.5 s: 0.5 at 0.25 s (to 2 decimals) and exactly
        // one at 0.5 s.
        Scenes.Run(0.25f);
        Assert.Equal(0.5f, dialog.root.transform.localScale.x, 2);
        Scenes.Run(0.25f);
        Assert.Equal(Vector3.one, dialog.root.transform.localScale);
        // Closing hides both objects at once and resets the scale to zero, so the next ShowDialog
        // again grows from nothing.
        dialog.ExitDialog();
        Assert.False(dialog.gameObject.activeSelf || dialog.shadown.activeSelf);
        Assert.Equal(Vector3.zero, dialog.root.transform.localScale);
        Assert.Equal(new[] { false, true }, levelMap);
    }

    /// <summary>
    /// Builds an inactive popup with one child panel and sets its tag before activation, since the
    /// component's start-up behavior depends on the tag.
    /// </summary>
    static DialogShowHide Popup(string tag)
    {
        var popup = Scenes.Off("Popup");
        popup.tag = tag;
        new GameObject("Panel").transform.parent = popup.transform;
        return Scenes.On(popup.AddComponent<DialogShowHide>());
    }

    [Fact]
    public void ShowHideGivesTheMapBackOnlyWhenTheLastDialogCloses()
    {
        var popup = Popup("Untagged");
        var pause = Popup("Pause");
        // After 0.25 s an untagged popup has hidden itself, while a Pause-tagged one stays active.
        Scenes.Run(0.25f);
        Assert.False(popup.gameObject.activeSelf);
        Assert.True(pause.gameObject.activeSelf);
        popup.ShowDialog();
        pause.ShowDialog();
        // Every ShowDialog counts into the NumberTimeShow preference: two shows give 2.
        Assert.Equal(2, PlayerPrefs.GetInt(DialogShowHide.NumberTimeShow));
        // With the pause popup still open, closing the other records no true, so the map stays
        // off.
        popup.ExitDialog();
        Assert.Equal(new[] { false, false }, levelMap);
        pause.ExitDialog();
        Assert.Equal(new[] { false, false, true }, levelMap);
        Assert.False(popup.gameObject.activeSelf);
        // The pause popup closes by scaling its panel to zero, not by deactivating its object.
        Assert.True(pause.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, pause.transform.GetChild(0).localScale);
    }

    [Fact]
    public void FadeShowsOnThePlayersTouchHoldsAndFades()
    {
        var panel = new GameObject("Panel", typeof(RectTransform), typeof(Image));
        var fade = Scenes.Off("Fade", 5, 0).AddComponent<DialogFade>();
        fade.dialog = (RectTransform)panel.transform;
        fade.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        Scenes.On(fade);
        // An untagged collider inside the trigger must not start the fade; it is moved there only
        // after the first step.
        var other = new GameObject("Enemy", typeof(BoxCollider2D));
        Engine.Step(0.05f);
        other.transform.position = new Vector3(5, 0, 0);
        Scenes.Run(1);
        var image = panel.GetComponent<Image>();
        Assert.Equal(0, image.color.a);
        // The tagged player entering the trigger makes the panel opaque within 0.55 s.
        new GameObject("Player", typeof(BoxCollider2D)) { tag = "Player" }.transform.position = new Vector3(5, 0, 0);
        Scenes.Run(0.55f);
        Assert.Equal(1, image.color.a);
        // The panel holds full alpha through 2.45 s after the touch and is clear again 0.7 s
        // later.
        Scenes.Run(1.9f);
        Assert.Equal(1, image.color.a);
        Scenes.Run(0.7f);
        Assert.Equal(0, image.color.a);
    }
}
