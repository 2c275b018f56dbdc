/*
 * Routes incoming server messages to handlers by opcode, with one static dictionary each for JSON,
 * binary-reader and protobuf handlers, all created by the static constructor before first use. The
 * AddCallback overloads fill these maps. The protobuf overloads also use reflection: they find the
 * opcode through an OpCodes_S2C field named after the message type and register that type's
 * message info with CPBBase. DispatchMessage and DispatchProbuf look up the opcode, call its
 * handler synchronously and return whether one was found, so registration must come before the
 * matching dispatch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using PBBase;
using System.Runtime.CompilerServices;

public static class OpcodeMap
{
    static OpcodeMap()
    {
        jsonMap = new Dictionary<uint, NetPackJsonCallback>();
        binMap = new Dictionary<uint, NetPackBinaryCallback>();
        probufMap = new Dictionary<uint, NetPackProbufCallback>();
    }

    /// <summary>
    /// The three handler shapes, one per wire format; the JSON one gets a success flag along with
    /// the parsed table.
    /// </summary>
    public delegate void NetPackJsonCallback(bool ok, Hashtable data);
    public delegate void NetPackBinaryCallback(BinByteBufReader reader);
    public delegate void NetPackProbufCallback(object obj);

    static Dictionary<uint, NetPackJsonCallback> jsonMap;
    static Dictionary<uint, NetPackBinaryCallback> binMap;
    static Dictionary<uint, NetPackProbufCallback> probufMap;


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddCallback(OpCodes_S2C opcode, NetPackJsonCallback callback)
    {
        // Dictionary.Add throws if the opcode already has a handler in this map, so each opcode
        // can be registered once per format.
        jsonMap.Add((uint)opcode, callback);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddCallback(OpCodes_S2C opcode, NetPackBinaryCallback callback)
    {
        binMap.Add((uint)opcode, callback);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddCallback(Type type, NetPackProbufCallback callback)
    {
        // Only names where "2C_" starts at index 1 or 3 are accepted; for example "S2C_Login"
        // gives IndexOf 1 and passes.
        int prefixIndex = type.Name.IndexOf("2C_");
        bool bMatch = prefixIndex == 1 || prefixIndex == 3;
        if (bMatch)
        {
            Type typeEnum = typeof (OpCodes_S2C);
            // The message type's name must equal an OpCodes_S2C member name, and that member's
            // value becomes the opcode.
            FieldInfo fi = typeEnum.GetField(type.Name);
            if (fi != null)
            {
                object opcode = fi.GetValue(null);
                int opcode_i = (int)opcode;

                // Calls a static parameterless method on the message type to obtain its message
                // info.
                MethodInfo mi = type.GetMethod(PBMessageInfo.FuncName_GetMessageInfo);
                CPBMessageInfo msgInfo = mi.Invoke(null, null) as CPBMessageInfo;
                if(msgInfo != null)
                {
                    // 将消息名解析出来，存在类型和协议号映射中
                    CPBBase.RegisterPBMsg(opcode_i, msgInfo, false);
                }
                else
                    Log.LogError("找不到协议号对应的消息类型");
                // The handler is still added when the message info was missing; that case only
                // logs an error.
                probufMap.Add((uint)opcode_i, callback);
            }
            else
                Log.LogError("协议号定义中找不到消息类型: {0}", type.Name);
        }
        else
            Log.LogError("消息类型名称不符合协议命名: {0}", type.Name);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
	public static void AddCallback(OpCodes_S2C opcode, NetPackProbufCallback callback, Type type)
    {
        int prefixIndex = type.Name.IndexOf("2C_");
        bool bMatch = prefixIndex == 1 || prefixIndex == 3;
        if (bMatch)
        {
            Type typeEnum = typeof (OpCodes_S2C);
            FieldInfo fi = typeEnum.GetField(type.Name);
            if (fi != null)
            {
                object opcode1 = fi.GetValue(null);
                int opcode_i = (int)opcode1;
                // Checks that the caller's opcode agrees with the one derived from the type name;
                // on a mismatch nothing is registered in either place.
                if(opcode_i == (int)opcode)
                {
                    MethodInfo mi = type.GetMethod(PBMessageInfo.FuncName_GetMessageInfo);
                    CPBMessageInfo msgInfo = mi.Invoke(null, null) as CPBMessageInfo;
                    if(msgInfo != null)
                    {
                        // 将消息名解析出来，存在类型和协议号映射中
                        CPBBase.RegisterPBMsg((int)opcode, msgInfo, false);
                    }
                    else
                        Log.LogError("找不到协议号对应的消息类型");
                    probufMap.Add((uint)opcode, callback);
                }
                else
                    Log.LogError("对不上协议号: {0} {1}", opcode, type.Name);
            }
            else
                Log.LogError("协议号定义中找不到消息类型: {0}", type.Name);
        }
        else
            Log.LogError("消息类型名称不符合协议命名: {0}", type.Name);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool DispatchMessage(uint opcode, bool ok, Hashtable data)
    {
        NetPackJsonCallback callback = null;
        bool ret = false;

        // Unlike the other two dispatchers, a missing JSON handler returns false without logging.
        if (!jsonMap.TryGetValue(opcode, out callback))
        {
            return false;
        }
        callback(ok, data);
        ret = true;
        return ret;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool DispatchMessage(uint opcode, BinByteBufReader reader)
    {
        NetPackBinaryCallback callback = null;
        bool ret = false;

        if (!binMap.TryGetValue(opcode, out callback))
        {
			Log.LogError("找不到协议号回调: {0}", opcode);
            return false;
        }

        // The handler runs on the caller's thread, and any exception it throws reaches the caller
        // before true is returned.
        callback(reader);
        ret = true;
        return ret;
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
    public static bool DispatchProbuf(uint opcode, object obj)
    {
        NetPackProbufCallback callback = null;
        bool ret = false;

        if (!probufMap.TryGetValue(opcode, out callback))
        {
			// Logs the opcode as uint, as int and as its OpCodes_S2C name; a value with no enum
			// member prints as a plain number.
			Log.LogError("找不到协议号回调: {0} {1} {2}", opcode, (int)opcode, (OpCodes_S2C)(int)opcode);
            return false;
        }

        callback(obj);
        ret = true;
        return ret;
    }
}
