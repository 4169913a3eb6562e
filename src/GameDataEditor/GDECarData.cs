/*
 * Holds one car's tuning values and five upgrade lists, all filled by LoadFromDict from a
 * string-keyed dictionary. Each scalar field is read under a key spelled the same as the field.
 * Each list is built by TryGetGDELevelUpDataList, which looks up every stored key through
 * GDEDataManager and loads a GDELevelUpData for each match.
 */
namespace GameDataEditor
{
	using System.Collections.Generic;
	using UnityEngine;
	public class GDECarData : IGDEData
	{
		//----------------------------------------------------
		#region Data
		public int money;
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
		public List<GDELevelUpData> wheel;
		public List<GDELevelUpData> moto;
		public List<GDELevelUpData> nos;
		public List<GDELevelUpData> rotate;
		public List<GDELevelUpData> scene;
		#endregion
		//----------------------------------------------------
		#region GDEData
		public override void LoadFromDict (Dictionary<string, object> dict)
		{
			// The Try results are ignored here, so a key that fails to read does not stop the
			// later fields from loading.
			dict.TryGetInt("money", out money);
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
			// Each call replaces the field with a new list. Keys that GDEDataManager.Get cannot
			// find are skipped, so the list can be shorter than the stored key list. If an
			// exception is thrown, the entries built so far are kept.
			dict.TryGetGDELevelUpDataList("wheel", out wheel);
			dict.TryGetGDELevelUpDataList("moto", out moto);
			dict.TryGetGDELevelUpDataList("nos", out nos);
			dict.TryGetGDELevelUpDataList("rotate", out rotate);
			dict.TryGetGDELevelUpDataList("scene", out scene);
		}
		#endregion
	}
}
