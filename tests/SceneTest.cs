using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Billing;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh launch of scene 0 from play/, driven through the stand-in engine's host.
/// </summary>
public abstract class SceneTest : IDisposable
{
    static readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected static UIGamePlay UI => UIGamePlay.s_Instance;
    protected static GameController Game => GameController.s_Instance;
    protected static GamePlayManager Manager => GamePlayManager.s_Instance;
    protected string Output => output.ToString();

    protected void Launch(Action savedData = null)
    {
        PlayerPrefs.DeleteAll();
        savedData?.Invoke();
        UtilsGame.isBonusMode = UtilsGame.isRestartGame = false;
        UtilsGame.countCircleCreate = 0;
        Store.answerPaid = false;
        UnityEngine.Random.InitState(7);
        output.GetStringBuilder().Clear();
        Console.SetOut(output);
        Host.Start(Scene.Build);
        Host.Step();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Store.answerPaid = false;
    }

    protected int Count(string line) => Output.Split('\n').Count(l => l.Trim() == line);

    protected static List<Paint> Paints(Circle circle) =>
        Host.ActiveComponents().OfType<Paint>().Where(p => p.transform.parent.parent.parent == circle.transform).ToList();

    protected static void StartRun()
    {
        Host.Click("PanelStart", "StartGame");
        Host.Run(0.5f);
    }

    /// <summary>
    /// Makes every segment of the circle free (or painted) so the shot's outcome is certain, then
    /// taps and lets a second run.
    /// </summary>
    protected static void Shoot(Circle circle, bool free)
    {
        Paints(circle).ForEach(p => { if (free) p.ClearTypePaint(); else p.SetStatus(); });
        Host.Tap();
        Host.Run(1);
    }

    protected static void RunUntil(Func<bool> done)
    {
        for (var i = 0; i < 300 && !done(); i++)
        {
            Host.Step();
        }
    }
}
