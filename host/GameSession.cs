// The start: one play of the game in this process. It plays the engine's part (scene load, frames) and takes
// the player's typed commands. The tests drive the same session.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using KWGameplay;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
	public sealed class GameSession
	{
		private const int DRAG_FRAMES = 10;

		private static GameSession s_last;

		private readonly List<KeyValuePair<Component, string>> m_pendingTexts = new List<KeyValuePair<Component, string>>();
		private Action<string> m_echo;
		private bool m_ownsSaveFolder;

		/// <summary>Every line printed since the start, in order.</summary>
		public List<string> Output { get; } = new List<string>();
		public string SaveFolder { get; private set; }
		/// <summary>The scene and assets this session built.</summary>
		public SceneBuilder Scene { get; private set; }
		public bool HasQuit { get; private set; }

		/// <summary>
		/// A fresh world: the last session ended, statics cleared (as a domain reload), saves from the folder (a new
		/// temp folder when null), settings, texts, clips, assets and the scene, then the first frames.
		/// beforeStart runs once the scene is built, before its Awake: saves and scene data may be changed there.
		/// </summary>
		public static GameSession Start(int seed = 1, string saveFolder = null, Action<GameSession> beforeStart = null, Action<string> echo = null)
		{
			GameSession session = new GameSession();
			session.m_echo = echo;
			// A temp save folder stays with the session that plays on from it.
			session.m_ownsSaveFolder = saveFolder == null || (s_last != null && s_last.m_ownsSaveFolder && s_last.SaveFolder == saveFolder);
			if (s_last != null && s_last.SaveFolder != saveFolder)
			{
				s_last.End();
			}
			s_last = session;
			EngineLoop.ResetWorld(seed);
			ReloadDomain();
			EngineLoop.Output = session.Print;
			EngineLoop.SceneLoader = session.LoadScene;
			EngineLoop.TextSet += session.OnTextSet;
			session.SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "highway-police-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(session.SaveFolder);
			Ellavio.SetSaveFolder(session.SaveFolder);
			session.Listen();
			session.Scene = new SceneBuilder();
			session.Scene.BuildAssets();
			EngineLoop.BeginLoad();
			session.Scene.BuildScene();
			beforeStart?.Invoke(session);
			EngineLoop.EndLoad();
			session.Frames(3);
			return session;
		}

		/// <summary>Ends the play: a save folder the session made itself is removed.</summary>
		public void End()
		{
			if (m_ownsSaveFolder && Directory.Exists(SaveFolder))
			{
				Directory.Delete(SaveFolder, true);
			}
		}

		/// <summary>A scene load, printed: the game scene is built again from the save (assets reused); a theme scene adds nothing here.</summary>
		private void LoadScene(string name, LoadSceneMode mode)
		{
			Print("scene: " + name + (mode == LoadSceneMode.Additive ? " (additive)" : ""));
			if (mode == LoadSceneMode.Single)
			{
				EngineLoop.BeginLoad();
				Scene.BuildScene();
				EngineLoop.EndLoad();
			}
		}

		public void Print(string line)
		{
			Output.Add(line);
			m_echo?.Invoke(line);
		}

		/// <summary>Lets that much unscaled time pass, frame by frame.</summary>
		public void Wait(float seconds)
		{
			Frames((int)Math.Ceiling(seconds / EngineLoop.FrameTime - 1e-3));
		}

		/// <summary>A scene object by name (any case), active ones only unless asked (the last made wins, as the newest copy).</summary>
		public GameObject FindObject(string name, bool activeOnly = true)
		{
			GameObject found = null;
			foreach (GameObject go in Object.FindObjectsOfType<GameObject>(true))
			{
				if (string.Equals(go.name, name, StringComparison.OrdinalIgnoreCase) && (!activeOnly || go.activeInHierarchy))
				{
					found = go;
				}
			}
			return found;
		}

		/// <summary>An active, interactable button by object name (any case), or null.</summary>
		public Button FindButton(string name)
		{
			foreach (Button button in Object.FindObjectsOfType<Button>())
			{
				if (string.Equals(button.gameObject.name, name, StringComparison.OrdinalIgnoreCase) && button.IsActive() && button.IsInteractable())
				{
					return button;
				}
			}
			return null;
		}

		/// <summary>One typed command: wait, click, tap, drag, state, login, quit.</summary>
		public void Run(string commandLine)
		{
			string[] words = (commandLine ?? "").Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				return;
			}
			string arg = words.Length > 1 ? words[1] : "";
			switch (words[0])
			{
				case "wait":
					if (words.Length != 2 || !float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
					{
						Print("error: wait takes a number of seconds");
						return;
					}
					Wait(seconds);
					break;
				case "click":
					Click(arg);
					break;
				case "tap":
					Tap(arg);
					break;
				case "drag":
					if (words.Length != 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float dx)
						|| !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float dy))
					{
						Print("error: drag takes DX DY in pixels");
						return;
					}
					Drag(dx, dy);
					break;
				case "state":
					PrintState();
					break;
				case "login":
					Login(commandLine.Trim().Length > 5 ? commandLine.Trim().Substring(6).Trim() : "");
					break;
				case "quit":
					HasQuit = true;
					break;
				default:
					Print("error: unknown command " + words[0]);
					break;
			}
		}

		public void Click(string name)
		{
			Button button = FindButton(name);
			if (button == null)
			{
				Print("error: no button " + name + " shown");
				return;
			}
			EngineLoop.Click(button);
			FlushTexts();
		}

		/// <summary>A press on the screen point of the object (its collider's centre), released next frame.</summary>
		public void Tap(string name)
		{
			GameObject target = FindObject(name);
			Camera camera = Camera.main;
			if (target == null || camera == null)
			{
				Print("error: no object " + name + " shown");
				return;
			}
			Collider collider = target.GetComponent<Collider>();
			Vector3 point = camera.WorldToScreenPoint(collider ? collider.bounds.center : target.transform.position);
			EngineLoop.SetMouse(point, true);
			Frames(1);
			EngineLoop.SetMouse(point, false);
			Frames(1);
		}

		/// <summary>A held mouse from the screen centre moving by (dx, dy) pixels over a few frames.</summary>
		public void Drag(float dx, float dy)
		{
			Vector3 start = new Vector3(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f, 0f);
			for (int i = 0; i <= DRAG_FRAMES; i++)
			{
				EngineLoop.SetMouse(start + new Vector3(dx, dy, 0f) * i / DRAG_FRAMES, true);
				Frames(1);
			}
			EngineLoop.SetMouse(start + new Vector3(dx, dy, 0f), false);
			Frames(1);
		}

		public void PrintState()
		{
			LevelManager levels = LevelManager.Instance;
			GameManager game = GameManager.Instance;
			float progress = (float)typeof(LevelManager).GetField("m_progress", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(levels);
			Print(string.Format(CultureInfo.InvariantCulture, "state: {0} level {1} (data {2}) stage {3}/{4} ({5}) progress {6:0.00} limit {7} money {8} earned {9} time {10:0.00}",
				GameStateController.Instance.GetCurrentState(), GameProgressManager.CurrentLevel, levels.GetLevel(), GameProgressManager.CurrentStage,
				levels.GetCurrentLevel().stages.Length, levels.GetCurrentStageData().clientID, progress, levels.GetStageSpeedLimit(),
				SimpleBank.Instance.Money, game.moneyEarnedThisLevel, Time.timeScale));
			List<Car> cars = new List<Car>(Object.FindObjectsOfType<Car>());
			cars.Sort((a, b) => a.GetInstanceID().CompareTo(b.GetInstanceID()));
			foreach (Car car in cars)
			{
				Print(string.Format(CultureInfo.InvariantCulture, "car {0} lane {1} speed {2:0.#} x {3:0.0} z {4:0.0}", car.name, car.lane, car.currentSpeed, car.transform.position.x, car.transform.position.z));
			}
		}

		/// <summary>The SDK's sign-in through the native stand-in; the listeners print what they get.</summary>
		public void Login(string loginType)
		{
			Print("login: supported=" + (welvabex.LyAccount.isSupportLogin(loginType) ? "true" : "false"));
			welvabex.LyAccount.login(loginType,
				info => Print("login ok: time=" + info.timestamp + " token=" + info.token + " openId=" + info.openId),
				reason => Print("login failed: " + reason));
		}

		private void Frames(int count)
		{
			for (int i = 0; i < count; i++)
			{
				EngineLoop.Step();
				FlushTexts();
			}
		}

		/// <summary>What the player sees of the game's events, a line each.</summary>
		private void Listen()
		{
			GameplayEvents.GameStateChangedEvent += state => Print("state: " + state);
			GameplayEvents.OfficerSelected += (officer, selected) => Print("officer: " + officer + (selected ? " selected" : " deselected"));
			GameplayEvents.SkinToneChanged += (skin, nose, ears, hair) => Print("skin tone: " + skin.name);
			GameplayEvents.CharacterSelectConfirmed += (officer, selected) => Print("officer: " + officer + " confirmed");
			GameplayEvents.ShowEmojiEvent += (result, punishment, text) => Print("emoji: " + result + " " + punishment + " " + text);
			GameplayEvents.HideEmojiEvent += () => Print("emoji hidden");
			GameplayEvents.ShowFTUEEvent += type => Print("ftue: " + type);
			GameplayEvents.HideFTUEEvent += () => Print("ftue hidden");
			GameplayEvents.AnswerRatingEvent += (rating, money, commentary) => Print("rating: " + rating + " ¥" + money + " " + commentary);
			GameplayEvents.ShowLaptop += () => Print("laptop shown");
			GameplayEvents.HideLaptop += () => Print("laptop hidden");
			GameplayEvents.SearchingVehicleEvent += found => Print("search: contraband=" + (found ? "yes" : "no"));
			GameplayEvents.ProgressUpdatedEvent += progress => Print(string.Format(CultureInfo.InvariantCulture, "progress: {0:0.00}", progress));
			GameplayEvents.FlatbedTruckRewardStart += () => Print("flatbed: reward start");
			GameplayEvents.FlatbedTruckRewardEnd += () => Print("flatbed: reward end");
		}

		/// <summary>A text is printed once it shows: active, and not under a zero scale (a car growing in).</summary>
		private void OnTextSet(Component text, string value)
		{
			m_pendingTexts.RemoveAll(p => p.Key == text);
			m_pendingTexts.Add(new KeyValuePair<Component, string>(text, value));
		}

		private void FlushTexts()
		{
			for (int i = 0; i < m_pendingTexts.Count; i++)
			{
				Component text = m_pendingTexts[i].Key;
				if (text == null)
				{
					m_pendingTexts.RemoveAt(i--);
				}
				else if (text.gameObject.activeInHierarchy && text.transform.lossyScale.sqrMagnitude > 0f)
				{
					Print("text " + text.gameObject.name + ": " + m_pendingTexts[i].Value.Replace("\n", " | "));
					m_pendingTexts.RemoveAt(i--);
				}
			}
		}

		/// <summary>
		/// As Unity's domain reload between plays: static handlers and scene references of the last session
		/// (events, singletons' instances, lists of scene objects, private static flags of the game) are cleared.
		/// </summary>
		private static void ReloadDomain()
		{
			Assembly game = typeof(GameManager).Assembly;
			foreach (Assembly assembly in new[] { game, typeof(EngineLoop).Assembly, typeof(GameSession).Assembly })
			{
				foreach (Type type in assembly.GetTypes())
				{
					for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
					{
						if (t == type || t.IsConstructedGenericType)
						{
							ClearStatics(t, assembly == game);
						}
					}
				}
			}
		}

		private static void ClearStatics(Type type, bool flags)
		{
			if (type.ContainsGenericParameters)
			{
				return;
			}
			bool engine = type.Namespace != null && type.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (field.IsLiteral)
				{
					continue;
				}
				Type fieldType = field.FieldType;
				if (!field.IsInitOnly && (typeof(Delegate).IsAssignableFrom(fieldType) || (!engine && typeof(Object).IsAssignableFrom(fieldType))))
				{
					field.SetValue(null, null);
				}
				else if (!field.IsInitOnly && (flags || !engine) && field.IsPrivate && fieldType == typeof(bool))
				{
					field.SetValue(null, false);
				}
				else if (!engine && fieldType.IsGenericType && typeof(IList).IsAssignableFrom(fieldType)
					&& typeof(Object).IsAssignableFrom(fieldType.GetGenericArguments()[0]) && field.GetValue(null) is IList list)
				{
					list.Clear();
				}
			}
		}
	}
}
