// Stand-in for the Unity engine: not the engine, only the members that src/ calls, and a frame loop
// (Silnik) that example/GRA.cs drives in place of the engine's player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Rendering { }

namespace UnityEngine
{
    public class Object
    {
        public bool zniszczony;

        public static implicit operator bool(Object o) => o != null && !o.zniszczony;

        public static void Destroy(GameObject o) => o.zniszczony = true;

        public static T FindObjectOfType<T>() where T : Component => Silnik.Komponenty<T>().FirstOrDefault();

        public static GameObject Instantiate(GameObject o)
        {
            var kopia = new GameObject(o.name) { tag = o.tag };
            var mapa = new Dictionary<object, object> { [o] = kopia };
            kopia.komponenty = o.komponenty.Select(k => (Component)(mapa[k] = k.MemberwiseClone())).ToList();
            foreach (var k in kopia.komponenty)
            {
                foreach (var f in k.GetType().GetFields(Silnik.wszystkie))
                {
                    if (f.GetValue(k) is object v && mapa.TryGetValue(v, out var w))
                    {
                        f.SetValue(k, w);
                    }
                }
            }
            Silnik.Obudz(kopia);
            return kopia;
        }

        public static void Instantiate(GameObject o, Vector3 position, Quaternion rotation)
        {
            var kopia = Instantiate(o).transform;
            kopia.position = position;
            kopia.kat = rotation.kat;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public List<Component> komponenty = new();
        public bool active = true, obudzony;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Silnik.scena.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public void SetActive(bool value)
        {
            active = value;
            Silnik.Obudz(this);
        }

        public T GetComponent<T>() => komponenty.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var k = new T { gameObject = this };
            komponenty.Add(k);
            return k;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public bool wystartowany;

        public void StartCoroutine(IEnumerator e) => Silnik.Krok(this, e);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public float kat;

        public Vector3 right => new Vector3(MathF.Cos(kat * MathF.PI / 180), MathF.Sin(kat * MathF.PI / 180), 0);

        public Vector3 up
        {
            get => new Vector3(-right.y, right.x, 0);
            set => kat = MathF.Atan2(value.y, value.x) * 180 / MathF.PI - 90;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            var roznica = target - current;
            var dlugosc = MathF.Sqrt(roznica.x * roznica.x + roznica.y * roznica.y);
            return dlugosc <= maxDistanceDelta ? target : current + roznica * (maxDistanceDelta / dlugosc);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public float kat;

        /// <summary>
        /// Keeps only the z angle, unlike Unity, which builds a full 3D rotation from all three
        /// angles.
        /// </summary>
        public static Quaternion Euler(Vector3 euler) => new Quaternion { kat = euler.z };
    }

    /// <summary>
    /// No gravity is applied here, unlike Unity, whose Rigidbody2D falls under gravity by default;
    /// bodies move only by velocity or MovePosition.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public Vector2? cel;

        public void MovePosition(Vector2 position) => cel = position;
    }

    /// <summary>
    /// Every collider here is a circle of this radius and only ever sends OnTriggerEnter2D; unlike
    /// Unity, it sends no stay, exit or collision messages.
    /// </summary>
    public class Collider2D : Component
    {
        public float radius;
    }

    public class SpriteRenderer : Component
    {
        public int sortingOrder;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class WaitForSeconds
    {
        public float sekundy;

        public WaitForSeconds(float seconds) => sekundy = seconds;
    }

    public enum KeyCode { A, D, S, W, Space, Escape }

    public static class Input
    {
        public static HashSet<KeyCode> trzymane = new(), wcisniete = new();

        public static bool GetKey(KeyCode key) => trzymane.Contains(key);

        public static bool GetKeyDown(KeyCode key) => wcisniete.Contains(key);
    }

    public static class Time
    {
        public static float time, deltaTime, unscaledDeltaTime, timeScale = 1;
    }

    public static class Mathf
    {
        public static float Round(float f) => MathF.Round(f);
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public static class Screen
    {
        public static int width, height;
        public static bool fullScreen;

        /// <summary>
        /// Only the full-screen flag is kept, and width and height are ignored, unlike Unity, which
        /// changes the resolution.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) => fullScreen = fullscreen;
    }

    public static class Application
    {
        public static int targetFrameRate;

        public static void LoadLevel(int index) => Silnik.Wczytaj(index);

        /// <summary>
        /// Only raises the flag that ends GRA.Main's loop, where Unity closes the player.
        /// </summary>
        public static void Quit() => Silnik.koniec = true;
    }

    public static class PlayerPrefs
    {
        public static string plik = "PlayerPrefs.txt";

        static Dictionary<string, string> Wczytaj() =>
            File.Exists(plik) ? File.ReadAllLines(plik).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new();

        /// <summary>
        /// Each Set rewrites the whole file at once, where Unity keeps values in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        static void Zapisz(string key, IFormattable value)
        {
            var wartosci = Wczytaj();
            wartosci[key] = value.ToString(null, CultureInfo.InvariantCulture);
            File.WriteAllLines(plik, wartosci.Select(p => p.Key + "=" + p.Value));
        }

        public static float GetFloat(string key) => Wczytaj().TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;

        public static int GetInt(string key, int defaultValue = 0) => Wczytaj().TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;

        public static void SetFloat(string key, float value) => Zapisz(key, value);

        public static void SetInt(string key, int value) => Zapisz(key, value);
    }

    // The engine's player: the loaded scene and one frame at a time.
    public static class Silnik
    {
        public const BindingFlags wszystkie = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static List<GameObject> scena = new();
        public static Action<int> budujScene;
        public static int numerSceny;
        public static bool koniec;
        static List<(MonoBehaviour m, IEnumerator e, float czas)> korutyny = new();
        static HashSet<(Collider2D, Collider2D)> styki = new();

        public static void Wczytaj(int n)
        {
            scena.ForEach(o => o.zniszczony = true);
            scena = new();
            korutyny.Clear();
            styki.Clear();
            numerSceny = n;
            budujScene(n);
            scena.ToList().ForEach(Obudz);
        }

        public static void Obudz(GameObject o)
        {
            if (o.active && !o.obudzony)
            {
                o.obudzony = true;
                Wyslij(o, "Awake");
            }
        }

        static object Wyslij(MonoBehaviour m, string nazwa, params object[] argumenty) =>
            m.GetType().GetMethod(nazwa, wszystkie)?.Invoke(m, argumenty);

        static IEnumerable<GameObject> Aktywne() => scena.ToList().Where(o => o.active && !o.zniszczony);

        public static List<T> Komponenty<T>() => Aktywne().Select(o => o.GetComponent<T>()).Where(k => k != null).ToList();

        static IEnumerable<MonoBehaviour> Skrypty() => Aktywne().SelectMany(o => o.komponenty.OfType<MonoBehaviour>().ToList());

        static void Wyslij(GameObject o, string nazwa, params object[] argumenty)
        {
            foreach (var m in o.komponenty.OfType<MonoBehaviour>().ToList())
            {
                Wyslij(m, nazwa, argumenty);
            }
        }

        public static void Krok(MonoBehaviour m, IEnumerator e)
        {
            if (e.MoveNext())
            {
                korutyny.Add((m, e, Time.time + (e.Current is WaitForSeconds w ? w.sekundy : 0)));
            }
        }

        public static void Klatka()
        {
            // deltaTime is derived from targetFrameRate, 60 when unset, rather than measured as in
            // Unity; at a limit of 30, every frame lasts 1/30 s.
            Time.unscaledDeltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var m in Skrypty().Where(m => !m.wystartowany))
            {
                m.wystartowany = true;
                if (Wyslij(m, "Start") is IEnumerator e)
                {
                    m.StartCoroutine(e);
                }
            }
            if (Time.timeScale > 0)
            {
                // FixedUpdate and the physics step run exactly once per frame and are skipped
                // while timeScale is 0; Unity runs them on a fixed timestep, zero or more times a
                // frame.
                foreach (var m in Skrypty())
                {
                    Wyslij(m, "FixedUpdate");
                }
                foreach (var b in Komponenty<Rigidbody2D>())
                {
                    b.transform.position = b.cel ?? (Vector2)b.transform.position + b.velocity * Time.deltaTime;
                    b.cel = null;
                }
                var kola = Komponenty<Collider2D>();
                var nowe = new HashSet<(Collider2D, Collider2D)>();
                foreach (var a in kola)
                {
                    foreach (var b in kola.Skip(kola.IndexOf(a) + 1))
                    {
                        Vector2 d = a.transform.position - b.transform.position;
                        var r = a.radius + b.radius;
                        if (d.x * d.x + d.y * d.y < r * r && nowe.Add((a, b)) && !styki.Contains((a, b)))
                        {
                            Wyslij(a.gameObject, "OnTriggerEnter2D", b);
                            Wyslij(b.gameObject, "OnTriggerEnter2D", a);
                        }
                    }
                }
                styki = nowe;
            }
            foreach (var m in Skrypty().Where(m => m.wystartowany))
            {
                Wyslij(m, "Update");
            }
            foreach (var k in korutyny.ToList().Where(k => k.czas <= Time.time))
            {
                korutyny.Remove(k);
                Krok(k.m, k.e);
            }
            scena.RemoveAll(o => o.zniszczony);
            Input.wcisniete.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer
    {
        Dictionary<string, float> parametry = new();

        /// <summary>
        /// Accepts any name and always returns true, unlike Unity, which returns false for a
        /// parameter the mixer does not expose.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            parametry[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parametry.TryGetValue(name, out value);
    }
}
