using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using PSM_Pygmy_Lib;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

namespace DraraNex.Tests
{
    // Drives the program as ElravoApp_ST.Run does, one pass of its loop a frame, with touches
    // given through the stand-in's touch script.
    public static class Game
    {
        public static ElravoApp_ST App;
        public static string Documents;

        public static CMainScene Main { get { return App.mpCurrentScene as CMainScene; } }

        // A fresh program; keepSave leaves the save file of the previous boot in place.
        public static void Boot(bool keepSave = false)
        {
            Shutdown();
            if (!keepSave || Documents == null)
                Documents = Path.Combine(Path.GetTempPath(), "draranex-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("PSM_NO_PACING", "1");
            Environment.SetEnvironmentVariable("PSM_DOCUMENTS", Documents);
            Touch.LoadScript(null);
            GraphicsContext.FrameCount = 0;
            Sound.Played.Clear();
            Bgm.Played.Clear();
            App = new ElravoApp_ST();
            App.Initialize();
        }

        // Frees the previous program's singletons (its scene is dropped, as the device drops an
        // ended app), and the listeners its buttons left.
        public static void Shutdown()
        {
            App = null;
            Pyg_Text.Destroy();
            if (Pyg_SoundManager.mpInstance != null)
                Pyg_SoundManager.mpInstance.Destroy();
            if (Pyg_MusicManager.mpInstance != null)
                Pyg_MusicManager.mpInstance.Destroy();
            var listeners = typeof(Pyg_TouchInput).GetField("mpGestureListenerList", BindingFlags.NonPublic | BindingFlags.Static);
            foreach (Pyg_GestureListener listener in ((List<Pyg_GestureListener>)listeners.GetValue(null)).ToArray())
                Pyg_TouchInput.DeregisterGestureListener(listener);
        }

        // One pass of Run's loop.
        public static void Frame()
        {
            Pyg_Scene scene = App.mpCurrentScene;
            scene.CalcInterpolation_SingleThread();
            switch (scene.miState)
            {
                case (int)CScene.SCENE_STATE.STOP:
                case (int)CScene.SCENE_STATE.PAUSE_AND_RENDERING:
                    break;
                case (int)CScene.SCENE_STATE.LOADING:
                    scene.Loading();
                    break;
                case (int)CScene.SCENE_STATE.RENDERING:
                    App.RenderScene();
                    App.CreateNextScene();
                    break;
                default:
                    App.FrameStart();
                    App.InputSingle();
                    App.UpdateSingle();
                    App.RenderScene();
                    break;
            }
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
                Frame();
        }

        // Steps until the condition holds; fails after max passes.
        public static void Until(Func<bool> done, int max = 3000)
        {
            for (int i = 0; i < max; i++)
            {
                if (done())
                    return;
                Frame();
            }
            throw new TimeoutException("the game did not reach the expected state in " + max + " frames");
        }

        // Boots and steps through the logos and the loading to the title.
        public static void ToTitle(bool keepSave = false)
        {
            Boot(keepSave);
            Until(() => Main != null && Main.mLoadComp && UIManager.mpInstance != null && UIManager.mpInstance.mState == 0 && App.mpCurrentScene.miState == Pyg_Scene.STATE_RUNNING);
            Frames(2);
        }

        // From the title, a tap on Start and no other input, until play shows.
        public static void ToPlay(bool keepSave = false)
        {
            ToTitle(keepSave);
            Tap(716, 470);
            Until(() => UIManager.mpInstance.mState == 2);
        }

        // The start area is a lot. A few areas have residents that take the pet over (an owner
        // that leads it, invaders, a hammer, waves); starts again until the area is an ordinary one.
        public static void InAnOrdinaryArea(Action start)
        {
            for (int boot = 0; boot < 50; boot++)
            {
                start();
                Stage area = StageManger.mpInstance.mStage[StageManger.mpInstance.mViewTargrt];
                if (area.mpAnm.All(a => a is SunSprite) && area.mpDog.Count == 1 && !area.mpObj.Any(o => o is WaveSprite))
                    return;
            }
        }

        // Plays a touch script ("OFFSET STATUS X Y" lines, frames counted from now) to its end.
        public static void Touches(string script)
        {
            int now = GraphicsContext.FrameCount, last = 0;
            var text = new StringBuilder();
            foreach (string line in script.Split('\n', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = line.Trim().Split(' ', 2);
                last = Math.Max(last, int.Parse(f[0]));
                text.Append(now + int.Parse(f[0])).Append(' ').Append(f[1]).Append('\n');
            }
            Touch.LoadScript(text.ToString());
            Until(() => GraphicsContext.FrameCount > now + last, last + 100);
        }

        public static void Tap(float x, float y)
        {
            Touches("0 Down " + x + " " + y + "\n1 Up " + x + " " + y);
            Frames(1);
        }
    }
}
