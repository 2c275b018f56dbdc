/*
 * Turns an OK click into an arena test run, parsing level, floor and loss from three child text
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class ArenaTestPanel : MyPanel2
{

    ArenaModel _model;

    protected override void OnClick(string id)
    {
        if (id == AK.Btn_Ok)
        {
            Text text_level = FindChild<Text>(AK.level);
            Text text_floor = FindChild<Text>(AK.floor);
            Text text_id = FindChild<Text>(AK.id);
            // int.Parse throws on empty or non-numeric text, so the test call is skipped.
            int level = int.Parse(text_level.text);
            int floor = int.Parse(text_floor.text);
            int loss = int.Parse(text_id.text);
            PluginMM.arena.TestArena(level, floor, loss);

        }

    }

}
