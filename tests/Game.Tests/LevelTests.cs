using UnityEngine;
using Xunit;

// The level scene's jobs, played from its scripts with the prefabs handed over.
public class LevelTests
{
    static GameControl Play(GameMode mode, int level)
    {
        GameManager.gamemode = mode;
        GameManager.currentLevel = level;
        GameManager.maptype = MapType.DOWN;
        return Scenes.Level();
    }

    [Fact]
    public void Level1IsWonByShootingItsMonstersAndItsScoreIsSaved()
    {
        NewProcess.Start();
        Scenes.LevelPrefabs("monster_wolf01");
        Global.LoadName = "normal01"; // mode, level and scene as MainMenu's ready panel sets them
        GameControl gc = Play(GameMode.NORMAL, 1);
        Engine.Frames(600);
        Assert.Equal(3, GameControl.monsters.Count); // level 1's schedule: three monster_wolf01, all walked in

        Shoot gun = GameManager.playerObj.GetComponent<Shoot>();
        foreach (MonsterFather m in GameControl.monsters.ToArray())
            for (int i = 0; i < 2; i++)
            {
                gun.shoot(); // as the shoot animation's event calls it
                Scenes.Fired.last.SendMessage("OnTriggerEnter2D", m.GetComponent<Collider2D>());
                Engine.Frame();
            }
        Engine.Frames(1200);

        Assert.Equal(GameResult.WIN, GameManager.gameresult);
        Assert.True(gc.totalPoint > 0);
        NewProcess.Forget();
        Global.CheckInfo();
        Assert.Equal(gc.totalPoint, Global.savedata.getLevel(1).score);
    }
}
