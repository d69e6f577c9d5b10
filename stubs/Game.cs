// Stands in for the game, its engine, plugin loader and hooks; Game plays the game's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class GameObject { public string name; }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour
    {
        // Runs up to a yield and resumes once its wait has passed.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Each yielded value is cast to WaitForSeconds, so yielding null throws here,
                // unlike Unity, where it waits one frame; later steps run on thread-pool threads,
                // not the main thread.
                Task.Delay((int)(((WaitForSeconds)routine.Current).seconds * 1000)).ContinueWith(task => StartCoroutine(routine));
            }
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }
}

namespace BepInEx
{
    public class BaseUnityPlugin : UnityEngine.MonoBehaviour { }

    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version) { }
    }

    public class BepInDependency : Attribute
    {
        public enum DependencyFlags { HardDependency }
        public BepInDependency(string guid, DependencyFlags flags) { }
    }
}

namespace RoR2
{
    public enum BuffIndex { Crit }

    public static class Chat
    {
        public static void AddMessage(string message) { Console.WriteLine(message); }
    }

    public class CharacterBody : UnityEngine.GameObject
    {
        public List<BuffIndex> buffs = new List<BuffIndex>();
        public void AddBuff(BuffIndex buff) { buffs.Add(buff); }
        public void RemoveBuff(BuffIndex buff) { buffs.Remove(buff); }
    }

    public class CharacterMaster
    {
        public CharacterBody body;
    }

    public class PlayerCharacterMasterController
    {
        public CharacterMaster master = new CharacterMaster();
        public bool isLocalPlayer;
    }

    public class DamageInfo { public UnityEngine.GameObject attacker; }

    public class HealthComponent { public bool alive; }

    public class DamageReport
    {
        public DamageInfo damageInfo = new DamageInfo();
        public HealthComponent victim = new HealthComponent();
    }
}

namespace On.RoR2
{
    public delegate void Hook<T, A>(Action<T, A> orig, T self, A argument);

    public static class PlayerCharacterMasterController
    {
        /// <summary>
        /// A plain field, unlike the generated hook event: assigning it replaces any earlier hook,
        /// and Main invokes it directly instead of the game raising it.
        /// </summary>
        public static Hook<global::RoR2.PlayerCharacterMasterController, global::RoR2.CharacterBody> SetBody;
    }

    public static class CharacterBody
    {
        public static Hook<global::RoR2.CharacterBody, global::RoR2.DamageReport> OnDamageDealt;
    }
}

// dotnet run -- NAME KILLS: loads the plugin, spawns local player NAME, then another player NAME, and
// has the local one kill KILLS monsters.
public class Game
{
    public static void Main(string[] args)
    {
        new ExamplePlugin.ExamplePlugin().Awake();
        var other = new RoR2.PlayerCharacterMasterController();
        var player = new RoR2.PlayerCharacterMasterController { isLocalPlayer = true };
        foreach (var spawned in new[] { player, other })
        {
            On.RoR2.PlayerCharacterMasterController.SetBody((self, newBody) => self.master.body = newBody, spawned, new RoR2.CharacterBody { name = args[0] });
        }
        var body = player.master.body;
        for (int kill = 0; kill < int.Parse(args[1]); kill++)
        {
            var report = new RoR2.DamageReport();
            report.damageInfo.attacker = body;
            On.RoR2.CharacterBody.OnDamageDealt((self, damageReport) => { }, body, report);
        }
        Console.WriteLine(string.Join(" ", body.buffs));
        Task.Delay(4000).Wait();
        Console.WriteLine(string.Join(" ", body.buffs));
    }
}
