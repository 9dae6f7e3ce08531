// Stand-in for the maker's character rig (not rebuilt): role entities with their animation, dress, shadow and bones, and the role control; they keep what they are told.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZenmeNia
{
	/// <summary>A role: a rig with one child transform a bone, named after CocoRoleBoneID.</summary>
	public class CocoRoleEntity : MonoBehaviour
	{
		public CocoRoleAnimation Animation { get; private set; }

		public CocoRoleShadow Shadow { get; private set; }

		public CocoRoleDress Dress { get; private set; }

		public CocoRoleBody Body { get; private set; }

		/// <summary>The item index of each makeup category put on the role.</summary>
		public Dictionary<CocoMakeupCategory, int> Makeup { get; } = new Dictionary<CocoMakeupCategory, int>();

		void Awake()
		{
			Animation = new CocoRoleAnimation(this);
			Shadow = new CocoRoleShadow();
			Dress = new CocoRoleDress(this);
			Body = new CocoRoleBody(this);
		}
	}

	public class CocoRoleAnimation
	{
		readonly CocoRoleEntity m_Entity;

		internal CocoRoleAnimation(CocoRoleEntity entity) { m_Entity = entity; }

		public bool SoundEnable { get; private set; }

		public string AnimatorController { get; private set; }

		public bool AutoSwitchEnable { get; private set; }

		public object AnimationData { get; private set; }

		/// <summary>The clip playing now.</summary>
		public CCAnimationData CurClip { get; private set; }

		public void SetSoundEnable(bool enable) { SoundEnable = enable; }

		public void SetAnimatorController(string path) { AnimatorController = path; }

		public void SetAutoSwithEnable(bool enable) { AutoSwitchEnable = enable; }

		public void SetAnimationData(object data) { AnimationData = data; }

		public void Play(CCAnimationData data)
		{
			CurClip = data;
			Debug.Log(m_Entity.name + " plays " + (data == null ? "nothing" : data.Key + " (" + data.Resource + ")"));
		}
	}

	public class CocoRoleShadow
	{
		public Vector3 ShadowAngles { get; set; }
	}

	/// <summary>The pieces a role wears, by item id; an item belongs to the category whose key starts its id.</summary>
	public class CocoRoleDress
	{
		readonly CocoRoleEntity m_Entity;

		internal CocoRoleDress(CocoRoleEntity entity) { m_Entity = entity; }

		public List<string> Items { get; } = new List<string>();

		public void AddDressItem(string itemId, Action<CocoDressItemModelSet> onLoaded)
		{
			Items.Add(itemId);
			Debug.Log(m_Entity.name + " wears " + itemId);
			onLoaded(new CocoDressItemModelSet { itemId = itemId });
		}

		public void RemoveDressItemByCategory(string category)
		{
			Items.RemoveAll(item => item.StartsWith(category, StringComparison.Ordinal));
			Debug.Log(m_Entity.name + " takes off " + category);
		}
	}

	public class CocoRoleBody
	{
		readonly CocoRoleEntity m_Entity;

		internal CocoRoleBody(CocoRoleEntity entity) { m_Entity = entity; }

		public Transform GetBone(CocoRoleBoneID boneId) { return m_Entity.transform.FindNode(boneId.ToString()); }
	}

	/// <summary>Holds the main roles, found by name, between scenes; CurRole is the role the scenes play.</summary>
	public class CocoRoleControl : MonoBehaviour
	{
		readonly List<CocoRoleEntity> m_Roles = new List<CocoRoleEntity>();

		public CocoRoleEntity CurRole { get; private set; }

		/// <summary>The role with this name, made under the control if it is not there; it becomes CurRole unless keepCurRole.</summary>
		public CocoRoleEntity GetOrCreateMainRole(string roleConfigId, string roleName, bool keepCurRole)
		{
			CocoRoleEntity role = m_Roles.Find(r => r && r.name == roleName);
			if (role == null)
			{
				GameObject go = new GameObject(roleName);
				go.transform.SetParent(transform, false);
				foreach (CocoRoleBoneID bone in Enum.GetValues(typeof(CocoRoleBoneID)))
					new GameObject(bone.ToString()).transform.SetParent(go.transform, false);
				role = go.AddComponent<CocoRoleEntity>();
				m_Roles.Add(role);
				Debug.Log("Role made: " + roleName + " (" + roleConfigId + ")");
			}
			if (!keepCurRole)
				CurRole = role;
			return role;
		}

		public void DestoryMainRole(string roleId, string roleName)
		{
			CocoRoleEntity role = m_Roles.Find(r => r && r.name == roleName);
			if (role == null)
				return;
			m_Roles.Remove(role);
			Destroy(role.gameObject);
			if (role == CurRole)
				CurRole = null;
			Debug.Log("Role destroyed: " + roleName + " (" + roleId + ")");
		}
	}
}
