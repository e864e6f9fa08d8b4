// Stand-in for XLua, handing on to the MoonSharp Lua interpreter: a Lua environment, its global
// table and callable Lua functions. Enum arguments reach Lua as numbers.
using System;
using System.Linq;
using MoonSharp.Interpreter;

namespace XLua
{
    public class LuaEnv : IDisposable
    {
        private readonly Script script = new Script();

        public LuaTable Global
        {
            get { return new LuaTable(script, script.Globals); }
        }

        public object[] DoString(string chunk, string chunkName = "chunk")
        {
            return LuaFunction.ToClr(script.DoString(chunk, null, chunkName));
        }

        /// <summary>
        /// Does nothing here; XLua's Dispose frees the Lua state.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class LuaTable
    {
        private readonly Script script;
        private readonly Table table;

        internal LuaTable(Script script, Table table)
        {
            this.script = script;
            this.table = table;
        }

        public T Get<T>(string key)
        {
            DynValue v = table.Get(key);
            if (typeof(T) == typeof(LuaFunction))
                return v.Type == DataType.Function ? (T)(object)new LuaFunction(script, v) : default;
            return v.IsNil() ? default : v.ToObject<T>();
        }
    }

    public class LuaFunction
    {
        private readonly Script script;
        private readonly DynValue function;

        internal LuaFunction(Script script, DynValue function)
        {
            this.script = script;
            this.function = function;
        }

        public object[] Call(params object[] args)
        {
            object[] luaArgs = args.Select(a => a is Enum ? Convert.ToInt32(a) : a).ToArray();
            return ToClr(script.Call(function, luaArgs));
        }

        internal static object[] ToClr(DynValue v)
        {
            if (v.Type == DataType.Tuple) return v.Tuple.Select(x => x.ToObject()).ToArray();
            if (v.IsNil()) return new object[0];
            return new[] { v.ToObject() };
        }
    }
}
