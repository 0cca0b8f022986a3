using FF.IOC.Injection;
using FF.Worker;
using FF.Worker.Yield;

namespace Assets.Src.Core.Common
{
	internal sealed class Local
	{
		public static Local Ins{
			get {
				return ins;
			}
		}
		private static Local ins = new Local ();

		private Local ()
		{
		}

		/// <summary>
		/// Gets the values.
		/// </summary>
		/// <value>The values.</value>
		public Properties Values { get; private set; }

		/// <summary>
		/// 语言设置信息
		/// </summary>
		public LocalType Language { get; private set; }

		/// <summary>
		/// 初始化指定语言
		/// </summary>
		/// <param name="lt">Lt.</param>
		public void Init (LocalType lt, Properties values)
		{
			Language = lt;
			Values = values;
		}

		/// <summary>
		/// Gets the <see cref="Assets.Src.Core.Common.Local"/> with the specified key.
		/// </summary>
		public Properties.Property this [string key] {
			get { return Values [key]; }
		}

	}
}
