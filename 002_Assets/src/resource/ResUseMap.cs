/*
 * Groups Unity objects under string names so their runtime memory can be totalled per name;
 * GetOrCreate hands out one ResUseInfo per name and AddObj collects distinct objects into it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace resource
{
	public class ResUseInfo
	{
		string _name;
		List<UnityEngine.Object> _objs;
		public ResUseInfo(string name)
		{
			_name = name;
			_objs = new List<UnityEngine.Object>();
		}

		public void AddObj(UnityEngine.Object obj)
		{
			// Skips null and objects already present, so Size counts each object once.
			if (obj != null && !_objs.Contains(obj))
			{
				_objs.Add(obj);
			}
		}

		public List<Object> GetObjs()
		{
			return _objs;
		}

        public int Size()
        {
            int size = 0;
            foreach(var v in _objs)
            {
                // Adds Profiler's runtime size of each object in bytes; an empty list gives 0.
                size += Profiler.GetRuntimeMemorySize(v);
            }
            return size;
        }
	}

	public class ResUseMap
	{
		Dictionary<string, ResUseInfo> _maps;
		public ResUseMap()
		{
			_maps = new Dictionary<string, ResUseInfo>();
		}

		public Dictionary<string, ResUseInfo> GetDict()
		{
			return _maps;
		}

		public ResUseInfo GetOrCreate(string name)
		{
			ResUseInfo info;
			if (!_maps.TryGetValue(name, out info))
			{
				info = new ResUseInfo(name);
				_maps.Add(name, info);
			}
			return info;
		}
	}
}
