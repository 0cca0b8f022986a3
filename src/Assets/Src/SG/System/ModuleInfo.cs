/*
 * Describes one module type and the module types it depends on. Create fixes the type, DependTo
 * adds dependencies fluently, and IsSatisfyBy and HasDependencys query that set, which stays null
 * until the first DependTo call.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework;


namespace Assets.Src.SG.System
{
	/// <summary>
	///  模块信息 
    ///  <para>包含各种用于管理模块生命周期的信息</para>
	/// </summary>
	class ModuleInfo
	{
        private ISet<Type> dependencys;

        private ModuleInfo()
        {
        }

        /// <summary>
        /// 只读
        /// </summary>
        public Type ModuleType
        {
            get;
            private set;
        }

        /// <summary>
        /// 根据指定的模块类型创建一个实例
        /// </summary>
        public static ModuleInfo Create<TModule>() where TModule : BasicModule
        {
            ModuleInfo ret = new ModuleInfo();
            ret.ModuleType = typeof(TModule);
            return ret;
        }

        /// <summary>
        /// 使当前模块依赖于指定的模块
        /// </summary>
        public ModuleInfo DependTo<TDepModule>() where TDepModule : BasicModule
        {
            // The set is created lazily, so a module without dependencies keeps it null; a
            // repeated DependTo for the same type has no effect because the set ignores
            // duplicates.
            dependencys = dependencys ?? new HashSet<Type>();
            dependencys.Add(typeof(TDepModule));
            return this;
        }

        /// <summary>
        /// 指定的模块列表中是否满足当前模块的依赖关系
        /// </summary>
        public bool IsSatisfyBy(IList<ModuleInfo> otherModuleInfos)
        {
            if (dependencys.IsNull())
            {
                return true;
            }

            // Counts how many of the given infos name a dependency type; the result is satisfied
            // when that count equals the number of dependencies, e.g. dependencies {A, B} with
            // infos [A, C, B] gives 2 == 2.
            int sameCount = 0;

            foreach (ModuleInfo moduleInfo in otherModuleInfos)
            {
                if (dependencys.Contains(moduleInfo.ModuleType))
                {
                    sameCount++;
                }
            }

            return sameCount == dependencys.Count;
        }

        /// <summary>
        /// 当前模块是否存在依赖关系
        /// </summary>
        public bool HasDependencys()
        {
            return dependencys.IsNotBlank();
        }
    }
}
