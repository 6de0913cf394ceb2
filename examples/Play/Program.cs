/*
 * Main launches the scenes, then reads stdin line by line until the input ends or "quit" arrives,
 * skipping blank lines and lines starting with "#", and prints whatever Commands.Run returns. Run
 * splits the line on whitespace and sends the first word to wait, call, click or show. Call uses
 * reflection to find a Component type by its simple name, then the first active instance, an
 * optional field hop, and the first method whose argument count fits. It converts each text
 * argument by its parameter type. Every failure comes back as printed text.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: registers the scenes, loads the first one and reads typed commands from stdin.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Launch();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "quit") break;
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.Write(Commands.Run(line));
		}
	}
}

/// <summary>
/// The typed commands: wait S, call TYPE [FIELD.]METHOD [ARG...], click NAME, show [TEXT].
/// Returns what the command prints; game exceptions are printed, not thrown.
/// </summary>
public static class Commands
{
	/// <summary>
	/// With DeclaredOnly, each lookup sees one type's members only. The loops below walk BaseType
	/// so that inherited members, private ones included, are found.
	/// </summary>
	const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public static string Run(string line)
	{
		// Null separators split on any whitespace and drop empty parts, so "  call  X  Y" becomes
		// [call, X, Y]. A blank line would throw on w[0], which is reported as a missing argument.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w[0])
			{
				case "wait":
					Engine.Wait(float.Parse(w[1], Inv));
					return "";
				// call needs a type and a method. If either is missing, the
				// IndexOutOfRangeException is caught below.
				case "call": return Call(w[1], w[2], w.Skip(3).ToArray());
				case "click": return Click(string.Join(" ", w.Skip(1)));
				// With no filter words, show passes null and lists every object.
				case "show": return Show(w.Length > 1 ? string.Join(" ", w.Skip(1)) : null);
				default: return "error: unknown command " + w[0] + "\n";
			}
		}
		catch (IndexOutOfRangeException) { return "error: missing argument\n"; }
		catch (FormatException e) { return "error: " + e.Message + "\n"; }
		catch (Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			// Exceptions from the invoked method arrive wrapped in TargetInvocationException. The
			// loop above unwraps them, so the game's own exception type and message are what gets
			// printed.
			return "exception: " + e.GetType().Name + ": " + e.Message + "\n";
		}
	}

	static string Call(string typeName, string method, string[] args)
	{
		// Assemblies whose GetTypes throws are skipped. The first Component type with a matching
		// simple name wins, in assembly order.
		Type t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
			.FirstOrDefault(x => x.Name == typeName && typeof(Component).IsAssignableFrom(x));
		if (t == null) return "error: unknown type " + typeName + "\n";
		// Only the first instance that FindObjectsOfType returns is used.
		Component c = UnityEngine.Object.FindObjectsOfType(t).FirstOrDefault() as Component;
		if (c == null) return "error: no active " + typeName + "\n";
		object target = c;
		// Without a dot, dot is -1 and Substring(0) keeps the whole name. "field.Method" reads the
		// field first, and a leading dot is ignored.
		int dot = method.IndexOf('.');
		string name = method.Substring(dot + 1);
		if (dot > 0)
		{
			string field = method.Substring(0, dot);
			FieldInfo f = null;
			for (Type x = t; x != null && f == null; x = x.BaseType) f = x.GetField(field, All);
			if (f == null) return "error: no field " + typeName + "." + field + "\n";
			// A static field is read with a null target.
			target = f.GetValue(f.IsStatic ? null : c);
			if (target == null) return "error: " + typeName + "." + field + " is null\n";
			// The method search starts at the runtime type of the field's value, not at the
			// field's declared type.
			t = target.GetType();
		}
		for (Type x = t; x != null; x = x.BaseType)
			foreach (MethodInfo m in x.GetMethods(All).Where(m => m.Name == name))
			{
				ParameterInfo[] ps = m.GetParameters();
				// The first overload that takes the given number of arguments is used, counted
				// between its required and total parameters. Missing trailing parameters get their
				// defaults, so M(int a, int b = 2) called with "5" runs M(5, 2).
				if (args.Length > ps.Length || args.Length < ps.Count(p => !p.IsOptional)) continue;
				object[] vals = ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
				object r = m.Invoke(m.IsStatic ? null : target, vals);
				// An IEnumerator result is started as a coroutine on the found component c, even
				// when the method came from a field's value, and nothing is printed. Other
				// non-void results print as "=> value".
				if (r is IEnumerator e) ((MonoBehaviour)c).StartCoroutine(e);
				else if (m.ReturnType != typeof(void)) return "=> " + r + "\n";
				return "";
			}
		return "error: no method " + typeName + "." + method + " taking " + args.Length + " argument(s)\n";
	}

	static object Convert(string a, Type pt)
	{
		if (pt == typeof(string)) return a;
		if (pt == typeof(bool)) return bool.Parse(a);
		if (pt.IsEnum) return Enum.Parse(pt, a, true);
		// Primitives are parsed with the invariant culture, so "1.5" reads as 1.5 whatever the
		// machine's locale.
		if (pt.IsPrimitive) return System.Convert.ChangeType(a, pt, Inv);
		// Any other parameter type is resolved through an active GameObject with that name.
		GameObject go = GameObject.Find(a);
		if (go == null) throw new FormatException("no active object " + a);
		if (pt == typeof(GameObject)) return go;
		if (pt == typeof(Collision)) return new Collision(go);
		// A missing component raises FormatException, which Run prints as an error line.
		if (typeof(Component).IsAssignableFrom(pt)) return go.GetComponent(pt) ?? throw new FormatException(a + " has no " + pt.Name);
		throw new FormatException("cannot pass " + pt.Name);
	}

	static string Click(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) return "error: no active object " + name + "\n";
		Button b = go.GetComponent<Button>();
		if (b == null) return "error: " + name + " has no Button\n";
		// A disabled or non-interactable button is refused instead of being invoked.
		if (!b.enabled || !b.interactable) return "error: " + name + " is not interactable\n";
		b.onClick.Invoke();
		return "";
	}

	static string Show(string filter)
	{
		StringBuilder sb = new StringBuilder();
		// Each show output starts with one header line: the scene, the popup state, the coins and
		// the health.
		sb.Append("scene: " + Engine.LoadedScene + "  state: " + StaticVariables.mPopUpState + "  coins: " + StaticVariables.iTotalCoins + "  health: " + StaticVariables.iHealth + "\n");
		// The filter is a case-sensitive substring match on the GameObject's name.
		bool Listed(Component x) => filter == null || x.gameObject.name.Contains(filter);
		foreach (Text tx in UnityEngine.Object.FindObjectsOfType<Text>())
			if (Listed(tx))
				sb.Append(tx.gameObject.name + ": " + (tx.text ?? "").Replace("\n", " ") + "\n");
		// Only images with a sprite are listed, and the colour is printed only when it is not
		// white.
		foreach (Image im in UnityEngine.Object.FindObjectsOfType<Image>())
			if (im.sprite != null && Listed(im))
				sb.Append(im.gameObject.name + ": [" + im.sprite.name + "]" + (im.color != Color.white ? " " + im.color : "") + "\n");
		// Only audio sources that are playing are listed, with their clip name when one is set.
		foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType<AudioSource>())
			if (a.isPlaying && Listed(a))
				sb.Append(a.gameObject.name + ": playing " + (a.clip != null ? a.clip.name : "") + "\n");
		return sb.ToString();
	}
}
