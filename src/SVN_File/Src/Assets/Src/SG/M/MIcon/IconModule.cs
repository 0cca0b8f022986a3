/*
 * Loads icon sprites after boot and serves them by sprite name. IconModule registers
 * SpriteService. The service exposes its last constructed instance as Ins, and its Start
 * subscribes to the boot-finish event, which runs DoLoadIcon as a job. DoLoadIcon loads each
 * sprite sheet in a fixed list in turn and maps every sprite by its name. GetIcon returns null for
 * names not loaded yet or not present.
 */
using FF.Event;
using FF.Worker;
using Assets.Src.Core.Framework;
using System.Collections.Generic;
using Assets.Src.SG.System;
using UnityEngine;
namespace Assets.Src.SG.M.MIcon
{
    class IconModule : BasicModule
    {
        protected override void DoConfigEvent(BasicModule.EventGroupBindHelper helper)
        {
        }

        protected override void DoConfigItemModel(BasicModule.ItemModelBindHelper helper)
        {
        }

        protected override void DoConfigService(BasicModule.ServiceBindHelper helper)
        {
            helper.Bind<SpriteService>().To<SpriteService>();
        }

        protected override void DoConfigView(BasicModule.ViewBindHelper helper)
        {
        }

        protected override void DoPreConfig()
        {
        }
    }

    class SpriteService : Service
    {
        /// <summary>
        /// Set by the constructor, so Ins is the SpriteService constructed last, and null before
        /// any is.
        /// </summary>
        static SpriteService ins;
        public SpriteService()
        {
            ins = this;
        }

        public static SpriteService Ins { get { return ins; } }

        [FF.IOC.Injection.Inject(false)]
        private SystemEventGroup mSystemEventGroup;

        [FF.IOC.Injection.Inject(false)]
        private ResService mResService;

        Dictionary<string, Sprite> iconMap = new Dictionary<string, Sprite>();

        IEnumerator<Yieldable> Service.Start()
        {
            // Start only subscribes; loading begins when onBootFinish fires, so GetIcon returns
            // null for every name until then.
            mSystemEventGroup.onBootFinish.AddHandler(() => {
                JobCenter.Ins.RunJob(DoLoadIcon());
            });

            yield break;
        }

        void Service.Stop()
        {
        }

        public Sprite GetIcon(string name)
        {
            if (iconMap.ContainsKey(name))
            {
                return iconMap[name];
            }
            return null;
        }


        IEnumerator<Yieldable> DoLoadIcon()
        {
            // A fresh map each run drops sprites from an earlier load before the sheets are read
            // again.
            iconMap = new Dictionary<string, Sprite>();

            List<string> nameList = new List<string>();
            nameList.Add("icon/texture/icon");
            nameList.Add("world/texture/buildings/buildings");
            nameList.Add("icon/texture/soldiericon");
            nameList.Add("icon/texture/buildingicon");
            nameList.Add("icon/texture/headicon");
            nameList.Add("world/texture/avatar/worldavatar");
            nameList.Add("icon/texture/goodsicon");
            nameList.Add("icon/texture/capacityicon");
            nameList.Add("icon/texture/resourceicon");
            nameList.Add("icon/texture/scienceicon");
            nameList.Add("icon/texture/generalicon");
            nameList.Add("icon/texture/skillicon");
            nameList.Add("icon/texture/campaignicon");
            nameList.Add("icon/texture/caricon");          

            foreach (string name in nameList)
            {
                var result = mResService.LoadAllSprite(name, null);
                // Waits until this sheet has loaded before reading its sprites.
                yield return result;
                result
                    .AsSpriteList()
                    .Stream()
                    .ForEach(i =>
                    {
                        // Indexer assignment, so a name repeated in a later sheet replaces the
                        // earlier sprite instead of throwing.
                        iconMap[i.name] = i;
                    });
            }
        }
    }
}
