// Stand-in for the sample class AbsClass that SLua ships (bound by src/slua/generate/Lua_AbsClass.cs): its one field.
public abstract class AbsClass
{
    public int x;
}
