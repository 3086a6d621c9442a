// Stand-in for the Unity engine's prefabs and Object.Instantiate. Engine scene data is not written
// out: a prefab is a plain description, one statement a line ('#' starts a comment):
//   script <Type> [<Type> ...]                 components on the root (the first names the view)
//   child <path> [<Type> ...]                  a child object with its components
//   array <field> <count> [<Type>]             an array/list field of that name (on any script) gets <count>
//                                              blank children named <field><i> carrying <Type>
//   inactive <path>                            the object starts hidden
//   text <path> <text...>                      the Text at <path> starts with this text
//   event <path> <onClick|onValueChanged> <target path> <Type> <method> [<argument>]
//                                              a persistent listener of the control at <path>
//   set <path> <Type>.<field> <value>          a field (or property) of a component at <path>: a number, an enum
//                                              name or a string, or for a reference field the object path
// Every other serialized reference field (public or [SerializeField]; GameObject, Transform or a
// Component type) of a script on any object that is still empty gets a blank child named after the
// field carrying that type (an explicit child of that name is used when there is one).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    static class Prefab
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type t)) return t;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types.Where(x => x != null).ToArray(); }
                t = all.FirstOrDefault(x => x.FullName == name) ?? all.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
                if (t != null) break;
            }
            if (t == null) throw new InvalidOperationException("prefab script not found: " + name);
            return types[name] = t;
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            if (f.IsDefined(typeof(CompilerGeneratedAttribute))) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField));
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerialized(f)) yield return f;
        }

        static GameObject Path(GameObject root, string path, bool create)
        {
            if (path == "." || path == "") return root;
            Transform t = root.transform;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.Find(part);
                if (next == null)
                {
                    if (!create) throw new InvalidOperationException("prefab path not found: " + path);
                    GameObject go = new GameObject(part, false, true);
                    go.transform.SetParent(t, false);
                    next = go.transform;
                }
                t = next;
            }
            return t.gameObject;
        }

        internal static GameObject Build(string file)
        {
            GameObject root = new GameObject(System.IO.Path.GetFileNameWithoutExtension(file), false, true);
            List<string[]> later = new List<string[]>();
            Dictionary<string, (int count, string type)> arrays = new Dictionary<string, (int, string)>();
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                switch (w[0])
                {
                    case "script":
                        foreach (string s in w.Skip(1)) Add(root, FindType(s));
                        break;
                    case "child":
                        GameObject child = Path(root, w[1], true);
                        foreach (string s in w.Skip(2)) Add(child, FindType(s));
                        break;
                    case "array":
                        arrays[w[1]] = (int.Parse(w[2]), w.Length > 3 ? w[3] : null);
                        break;
                    default:
                        later.Add(w);
                        break;
                }
            }
            foreach (Transform t in root.GetComponentsInChildren<Transform>(true)) Fill(t.gameObject, arrays, new List<Type>());
            foreach (string[] w in later)
            {
                GameObject go = Path(root, w[1], false);
                switch (w[0])
                {
                    case "inactive": go.activeSelfFlag = false; break;
                    case "text": go.GetComponent<Text>().text = string.Join(" ", w.Skip(2)); break;
                    case "event":
                        Component control = go.GetComponents<Component>().First(c => c.GetType().GetField(w[2]) != null || c.GetType().GetProperty(w[2]) != null);
                        object ev = (object)control.GetType().GetField(w[2])?.GetValue(control) ?? control.GetType().GetProperty(w[2]).GetValue(control);
                        Component target = Path(root, w[3], false).GetComponent(FindType(w[4]));
                        ((UnityEventBase)ev).AddPersistentListener(target, w[5], w.Length > 6 ? w[6] : null);
                        break;
                    case "set":
                        string[] tf = w[2].Split('.');
                        FieldInfo field = FindType(tf[0]).GetField(tf[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        PropertyInfo prop = field == null ? FindType(tf[0]).GetProperty(tf[1]) : null;
                        Type vt = field?.FieldType ?? prop.PropertyType;
                        object value = vt == typeof(GameObject) ? Path(root, w[3], false) : typeof(Component).IsAssignableFrom(vt) ? Path(root, w[3], false).GetComponent(vt)
                            : vt.IsEnum ? Enum.Parse(vt, w[3]) : Convert.ChangeType(string.Join(" ", w.Skip(3)), vt);
                        if (field != null) field.SetValue(go.GetComponent(FindType(tf[0])), value);
                        else prop.SetValue(go.GetComponent(FindType(tf[0])), value);
                        break;
                    default: throw new InvalidOperationException("unknown prefab statement: " + w[0]);
                }
            }
            return root;
        }

        static Component Add(GameObject go, Type type)
        {
            Component c = go.GetComponent(type) ?? go.AddComponent(type);
            if (c is Selectable s && s.targetGraphic == null) s.targetGraphic = go.GetComponent<Image>() ?? go.AddComponent<Image>();
            return c;
        }

        // Gives every empty serialized reference field a blank child named after the field.
        static void Fill(GameObject go, Dictionary<string, (int count, string type)> arrays, List<Type> owners)
        {
            foreach (Component c in go.components.ToArray())
            {
                Type type = c.GetType();
                if (type.Namespace != null && type.Namespace.StartsWith("UnityEngine") || owners.Count(o => o == type) > 1) continue;
                owners.Add(type);
                foreach (FieldInfo f in Fields(type))
                {
                    if (f.IsDefined(typeof(HideInInspector)) || f.GetValue(c) is object v && !(v is IList l && l.Count == 0 && arrays != null && arrays.ContainsKey(f.Name))) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(string)) { f.SetValue(c, ""); continue; }
                    Type element = ft.IsArray ? ft.GetElementType() : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
                    if (element != null)
                    {
                        int count = 0;
                        Type made = element;
                        if (arrays != null && arrays.TryGetValue(f.Name, out var spec)) { count = spec.count; if (spec.type != null) made = FindType(spec.type); }
                        IList list = ft.IsArray ? (IList)Array.CreateInstance(element, count) : (IList)Activator.CreateInstance(ft);
                        for (int i = 0; i < count; i++)
                        {
                            object item = Blank(go, f.Name + i, made, owners, arrays);
                            if (ft.IsArray) list[i] = item; else list.Add(item);
                        }
                        f.SetValue(c, list);
                        continue;
                    }
                    object blank = Blank(go, f.Name, ft, owners, arrays);
                    if (blank != null) f.SetValue(c, blank);
                }
                owners.RemoveAt(owners.Count - 1);
            }
        }

        static object Blank(GameObject parent, string name, Type type, List<Type> owners, Dictionary<string, (int count, string type)> arrays)
        {
            if (!(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) || type.IsAbstract) return null;
            if (type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour)) return null;
            GameObject child = Path(parent, name, true);
            if (type == typeof(GameObject)) return child;
            if (typeof(Transform).IsAssignableFrom(type)) return child.transform;
            Component c = Add(child, type);
            if (owners.Count < 8) Fill(child, arrays, owners);
            return c;
        }
    }

    // Object.Instantiate: a deep copy of the object tree whose references inside the copy are rewired.
    static class Cloner
    {
        internal static GameObject Clone(GameObject src, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<(Component from, Component to)> pairs = new List<(Component, Component)>();
            GameObject copy = Copy(src, map, pairs);
            copy.name = src.name + "(Clone)";
            foreach (var (from, to) in pairs)
            {
                if (from is Behaviour b) ((Behaviour)to).SetEnabledSilently(b.enabled);
                foreach (FieldInfo f in Prefab.Fields(from.GetType()))
                    if (Serializable(f.FieldType)) f.SetValue(to, Value(f.GetValue(from), map));
            }
            Unmark(copy);
            if (parent != null) copy.transform.SetParent(parent, false);
            else Engine.Roots.Add(copy);
            if (copy.activeInHierarchy) Lifecycle.Activate(copy);
            return copy;
        }

        // Unity serializes engine objects, strings, values, arrays and lists of those, and [Serializable] classes.
        static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            // Types marked [Serializable] that Unity does not serialize, such as Dictionary<,>,
            // pass this test, so such a field is carried into the clone; Unity leaves it as the
            // clone's own constructor made it.
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsSerializable && !t.IsSubclassOf(typeof(Delegate)));
        }

        static void Unmark(GameObject go)
        {
            go.isAsset = false;
            foreach (Transform t in go.transform.children) Unmark(t.gameObject);
        }

        static GameObject Copy(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            GameObject go = new GameObject(src.name, false, true) { layer = src.layer, tag = src.tag };
            go.activeSelfFlag = src.activeSelfFlag;
            map[src] = go;
            RectTransform st = (RectTransform)src.transform, dt = (RectTransform)go.transform;
            map[st] = dt;
            dt.localPosition = st.localPosition; dt.localScale = st.localScale; dt.localRotation = st.localRotation;
            dt.sizeDelta = st.sizeDelta; dt.pivot = st.pivot; dt.anchorMin = st.anchorMin; dt.anchorMax = st.anchorMax;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObjectRef = go;
                go.components.Add(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (Transform child in src.transform.children)
            {
                if (child.destroyed) continue;
                GameObject cc = Copy(child.gameObject, map, pairs);
                cc.transform.SetParent(dt, false);
            }
            return go;
        }

        static object Value(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case string _: return v;
                case UnityEventBase e: return e.CloneWith(map);
                case Array a:
                    Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Value(a.GetValue(i), map), i);
                    return na;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    IList nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object x in l) nl.Add(Value(x, map));
                    return nl;
            }
            Type t = v.GetType();
            if (t.IsValueType || !t.IsSerializable || t.IsSubclassOf(typeof(Delegate))) return v;
            object copy = RuntimeHelpers.GetUninitializedObject(t);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                f.SetValue(copy, Prefab.IsSerialized(f) ? Value(f.GetValue(v), map) : f.GetValue(v));
            return copy;
        }
    }
}
