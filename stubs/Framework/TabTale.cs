// Stand-in for the maker's framework (TabTale part): the injected view base and the state model saved as JSON.
using System.IO;
using LitJson;
using UnityEngine;
using ZenmeNia;

namespace TabTale
{
	/// <summary>When it wakes, a view gets its [Inject] properties, then OnRegister and AddListeners; RemoveListeners when it is destroyed.</summary>
	public class GameView : MonoBehaviour
	{
		protected virtual void Awake()
		{
			CocoRoot.Inject(this);
			OnRegister();
			AddListeners();
		}

		protected virtual void OnRegister()
		{
		}

		protected virtual void AddListeners()
		{
		}

		protected virtual void RemoveListeners()
		{
		}

		protected virtual void Start()
		{
		}

		protected virtual void OnDestroy()
		{
			RemoveListeners();
		}
	}

	/// <summary>Data kept in Application.persistentDataPath as JSON, one file a model type; read when the model is made.</summary>
	public class StateModel<T> where T : class, new()
	{
		protected T _data;

		public StateModel()
		{
			string path = FilePath;
			_data = File.Exists(path) ? JsonMapper.ToObject<T>(File.ReadAllText(path)) : new T();
		}

		string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, GetType().Name + ".json"); }
		}

		protected void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonMapper.ToJson(_data));
		}
	}
}
