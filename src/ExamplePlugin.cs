using BepInEx;
using RoR2;
using UnityEngine;

namespace ExamplePlugin
{
    [BepInDependency("com.bepis.r2api", BepInDependency.DependencyFlags.HardDependency)]
    //Adds a Mod
    [BepInPlugin("com.galtevel.RandomCrits", "Random Crits", "0.1")]
    public class ExamplePlugin : BaseUnityPlugin
    {

        public bool once = true;
        public string localPlayerBody;
        public CharacterBody localPlayer;
        private bool canRun = true;

        System.Collections.IEnumerator Wait()
        {
            // Cleared before the wait so a second kill cannot stack another buff during the three
            // seconds.
            canRun = false;
            yield return new WaitForSeconds(3f);
            //buff complete
            canRun = true;
            localPlayer.RemoveBuff(BuffIndex.Crit);
        }





        /// <summary>
        /// Reads the Players base information on spawn to determine local player
        /// </summary>
        /// 
        public void Awake()
        {
            On.RoR2.PlayerCharacterMasterController.SetBody += (orig, self, newBody) =>
            {
                // Run the original first so the body is assigned before we record its name.
                orig(self, newBody);
                if (!self.isLocalPlayer) return;
                //update player body
                localPlayerBody = newBody.name.ToString();
                localPlayer = newBody;
            };

            On.RoR2.CharacterBody.OnDamageDealt += (orig, self, damageReport) =>

            {
                // Killing attacks only: the victim must already be dead. Random.Range with int
                // bounds excludes the max, so values are 0..4 and matching 4 gives a one-in-five
                // chance.
                if(damageReport.damageInfo.attacker == localPlayer && damageReport.victim.alive == false && (Random.Range(0, 5) == 4) && canRun == true)
                {
                    buff();
                }
                orig(self, damageReport);
               

            };

        }



        public void Update()
        {

        }

        public void buff()
        {
            Chat.AddMessage("buff");
            localPlayer.AddBuff(BuffIndex.Crit);
            StartCoroutine(Wait());

        }


    }
}
