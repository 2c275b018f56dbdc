/*
 * Writes the log lines stored under an id to a text file in the working directory, in the Windows
 * editor only. Dump joins an intro with the stored lines, DumpFile names the file by id and
 * current scene sort id, and createORwriteConfigFile appends to or creates that file.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public static class ObjAI_Debug
{
	/// <summary>
	/// Maps each id to its ordered log lines; Dump reads from it.
	/// </summary>
	static private Dictionary<int, List<string> > _logs = new Dictionary<int, List<string> >();
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void Dump(int aoi_id, string intro)
	{
		// Any other platform, including player builds, returns without writing.
		if (Application.platform != RuntimePlatform.WindowsEditor)
			return;
		
		if (!_logs.ContainsKey(aoi_id))
		{
			Log.LogError("ObjAI_Debug.Dump: no logs for aoi_id {0}", aoi_id);
			return;
		}
		
		List<string> strs = _logs[aoi_id];
		
		// With intro "A" and lines "x","y", the text becomes "A\nx\ny\n".
		string str = intro + "\n";
		foreach( var x in strs )
		{
			str += x + "\n";
		}
		
		DumpFile(aoi_id, str);
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static private void DumpFile(int aoi_id, System.Object str)
	{
		string path = ".";

		// With id 5 and scene sort id 12, the name is DumpLogObjAI5.12.txt.
		string name = string.Format("DumpLogObjAI{0}.{1}.txt", aoi_id, PluginMM.scene.model.scene_base.scene_sort_id);
		createORwriteConfigFile(path, name, str);
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static private void createORwriteConfigFile(System.Object path, System.Object name, System.Object info)
	{
		StreamWriter sw;
	    FileInfo t = new FileInfo(path + "//" + name);
	    // An existing file is appended to, so repeated dumps for the same id and scene accumulate.
	    if(t.Exists)
	    {
	        sw = t.AppendText();
	    }
	    else
	    {	        
	        sw = t.CreateText();
	    }
		sw.WriteLine(info);
		sw.Close();
		sw.Dispose();
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static private void DeleteFile(System.Object path, System.Object name)
	{
	    File.Delete(path + "//" + name);
	}
}
