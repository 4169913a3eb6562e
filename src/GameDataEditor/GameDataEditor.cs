/*
 * Plain data records that each fill their public fields from a string-keyed dictionary of loosely
 * typed values, with one key per field spelled like the field. A caller creates a record and calls
 * LoadFromDict with the dictionary. The typed reads go through the helper methods TryGetInt,
 * TryGetFloat and TryGetString, so each field holds whatever those helpers write out for its key.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Common base, so a loader can fill any record type through the one LoadFromDict call without
	/// knowing its fields.
	/// </summary>
	public abstract class IGDEData
	{
		public abstract void LoadFromDict(Dictionary<string, object> dict);
	}
	
	public class GDELevelUpData : IGDEData
	{
		public int money;
		public int level;
		public float carSpeed;
		public float wheelFriction;
		public float rotatePower;
		public float rotateMaxSpeed;
		public float motoForceAddSpeed;
		public float motoMaxForce;
		public float addBoostSpeed;
		public float bigBoostTime;
		public float smallBoostTime;
		public float bigBoostSpeed;
		public float smallBoostSpeed;
		public float resetTime;
		public float subSpeedScale;
		public string sceneName;
		
		/// <summary>
		/// Each key string must match the data's key exactly, so renaming a field alone keeps the
		/// old key in use. The int, float and string reads must follow the field's type.
		/// </summary>
		public override void LoadFromDict(Dictionary<string, object> dict)
		{
			dict.TryGetInt("money", out money);
			dict.TryGetInt("level", out level);
			dict.TryGetFloat("carSpeed", out carSpeed);
			dict.TryGetFloat("wheelFriction", out wheelFriction);
			dict.TryGetFloat("rotatePower", out rotatePower);
			dict.TryGetFloat("rotateMaxSpeed", out rotateMaxSpeed);
			dict.TryGetFloat("motoForceAddSpeed", out motoForceAddSpeed);
			dict.TryGetFloat("motoMaxForce", out motoMaxForce);
			dict.TryGetFloat("addBoostSpeed", out addBoostSpeed);
			dict.TryGetFloat("bigBoostTime", out bigBoostTime);
			dict.TryGetFloat("smallBoostTime", out smallBoostTime);
			dict.TryGetFloat("bigBoostSpeed", out bigBoostSpeed);
			dict.TryGetFloat("smallBoostSpeed", out smallBoostSpeed);
			dict.TryGetFloat("resetTime", out resetTime);
			dict.TryGetFloat("subSpeedScale", out subSpeedScale);
			dict.TryGetString("sceneName", out sceneName);
		}
	}
	
	public class GDEMissionData : IGDEData
	{
		public int money;
		public float value;
		public string missionName;
		
		/// <summary>
		/// Reads three keys: money as an int, value as a float and missionName as a string.
		/// </summary>
		public override void LoadFromDict(Dictionary<string, object> dict)
		{
			dict.TryGetInt("money", out money);
			dict.TryGetFloat("value", out value);
			dict.TryGetString("missionName", out missionName);
		}
	}
	
	public class GDESheet1Data : IGDEData
	{
		public float Speed;
		public string Name;
		public string Icon;
		
		public override void LoadFromDict(Dictionary<string, object> dict)
		{
			dict.TryGetFloat("Speed", out Speed);
			dict.TryGetString("Name", out Name);
			dict.TryGetString("Icon", out Icon);
		}
	}
}
