namespace Assets.Src.SG.System
{
    internal static class ResConst
    {
        // 资源包名不带扩展名 (见 SGABNames)
        public const string AB_EXTENSION = "";
    }
}
