// The example that does the engine's part: builds the two scenes and runs frames on typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class GRA
{
    /// <summary>
    /// Outlives every scene rebuild and every Uruchom, so a volume set once stays set, and Ekran
    /// reads the volume back from it.
    /// </summary>
    public static AudioMixer mikser = new AudioMixer();
    /// <summary>
    /// Maps the normalized command text to the panel that must be active and to the action; the
    /// float is the number typed after glosnosc, and it is 0 for every other command.
    /// </summary>
    static Dictionary<string, (GameObject panel, Action<float> akcja)> przyciski;

    /// <summary>
    /// Prints the first screen, then answers each line until input ends or Application.Quit sets
    /// Silnik.koniec.
    /// </summary>
    public static void Main()
    {
        Console.WriteLine(Uruchom());
        string linia;
        while (!Silnik.koniec && (linia = Console.ReadLine()) != null)
        {
            Console.WriteLine(Polecenie(linia));
        }
    }

    public static string Uruchom()
    {
        // Set before LoadLevel, because loading a level calls Silnik.budujScene; the frame after
        // it runs Start on the new scripts before the screen is printed.
        Silnik.budujScene = Buduj;
        Application.LoadLevel(0);
        Silnik.Klatka();
        return Ekran();
    }

    public static string Polecenie(string linia)
    {
        var slowa = linia.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var klucz = string.Join(" ", slowa);
        float wartosc = 0;
        // Every word after the count must be a KeyCode name, or the line falls through to the
        // button lookup and fails: 'klatki 5 Q' runs no frame. A count of 0 or less runs no frame
        // but still prints the screen.
        if (slowa.Length > 1 && slowa[0] == "klatki" && int.TryParse(slowa[1], out var n) && slowa.Skip(2).All(s => Enum.IsDefined(typeof(KeyCode), s)))
        {
            Input.trzymane = slowa.Skip(2).Select(s => Enum.Parse<KeyCode>(s)).ToHashSet();
            // Escape counts as a press, not a hold: Klatka clears the pressed keys after each
            // frame, so GetKeyDown sees it only in the first frame.
            if (Input.trzymane.Remove(KeyCode.Escape))
            {
                Input.wcisniete.Add(KeyCode.Escape);
            }
            for (int i = 0; i < n; i++)
            {
                Silnik.Klatka();
            }
            // Released so that movement does not carry into later commands.
            Input.trzymane.Clear();
            return Ekran();
        }
        // 'glosnosc -20' gives the key glosnosc and the value -20, read with a dot as the decimal
        // point; 'glosnosc x' keeps its whole text as the key and is not found.
        if (slowa.Length == 2 && slowa[0] == "glosnosc" && float.TryParse(slowa[1], NumberStyles.Float, CultureInfo.InvariantCulture, out wartosc))
        {
            klucz = slowa[0];
        }
        // A command works only while its panel is active: 'limit+' on the main menu is refused,
        // and no frame runs.
        if (!przyciski.TryGetValue(klucz, out var przycisk) || !przycisk.panel.active)
        {
            return "nie ma tego na ekranie: " + linia;
        }
        przycisk.akcja(wartosc);
        Silnik.Klatka();
        return Ekran();
    }

    static string Ekran()
    {
        // Until a volume is set, the mixer has no glosnosc entry, so GetFloat fails and the line
        // shows 0.
        mikser.GetFloat("glosnosc", out var glosnosc);
        var linie = new List<string> { $"scena {Silnik.numerSceny}, glosnosc {glosnosc}, pelny ekran {(Screen.fullScreen ? "tak" : "nie")}, limit klatek {Application.targetFrameRate}" };
        foreach (var o in Silnik.scena.Where(o => o.active))
        {
            linie.Add($"  {o.name} ({o.transform.position.x:0.00}, {o.transform.position.y:0.00}) {o.GetComponent<Text>()?.text ?? o.GetComponent<TextMesh>()?.text}");
        }
        return string.Join(Environment.NewLine, linie);
    }

    /// <summary>
    /// Plain buttons drop the typed value.
    /// </summary>
    static void Przycisk(GameObject panel, string nazwa, Action akcja) => przyciski[nazwa] = (panel, v => akcja());

    static GameObject Obiekt(string nazwa, string tag, float x, float y, float promien)
    {
        var o = new GameObject(nazwa) { tag = tag };
        o.transform.position = new Vector2(x, y);
        if (promien > 0)
        {
            o.AddComponent<Collider2D>().radius = promien;
        }
        return o;
    }

    static void Buduj(int scena)
    {
        // A new table for each build drops the previous scene's buttons; scene 0 is the menu, and
        // any other number builds the game.
        przyciski = new Dictionary<string, (GameObject, Action<float>)>();
        if (scena == 0)
        {
            var canvas = new GameObject("Canvas");
            var menuGlowne = new GameObject("MenuGlowne");
            var opcjeMenu = new GameObject("OpcjeMenu");
            var menu = canvas.AddComponent<MENUGLOWNE>();
            menu.OpcjeMenu = opcjeMenu;
            menu.MenuGlowne = menuGlowne;
            var dzwiek = canvas.AddComponent<DZWIEK>();
            dzwiek.suwak = opcjeMenu.AddComponent<Slider>();
            dzwiek.audioMixer = mikser;
            var ustawienia = canvas.AddComponent<USTAWIENIA>();
            ustawienia.LimitNaBiezaco = opcjeMenu.AddComponent<Text>();
            canvas.AddComponent<STATYSTYKI2>().najlepszywyniktext = menuGlowne.AddComponent<Text>();
            // Hidden at start, which also hides the options commands until opcje shows the panel.
            opcjeMenu.SetActive(false);
            Przycisk(menuGlowne, "graj", menu.Rozgrywka);
            Przycisk(menuGlowne, "opcje", menu.Opcjewlacz);
            Przycisk(menuGlowne, "wyjscie", menu.WyjsciezGry);
            przyciski["glosnosc"] = (opcjeMenu, v =>
            {
                // Clamped before it reaches the slider: 'glosnosc -100' sets -80, and 'glosnosc 5'
                // sets 0.
                dzwiek.suwak.value = Math.Clamp(v, -80, 0);
                dzwiek.UstawGlosnosc(dzwiek.suwak.value);
            });
            Przycisk(opcjeMenu, "pelnyekran tak", ustawienia.WlaczPelnyEkran);
            Przycisk(opcjeMenu, "pelnyekran nie", ustawienia.WylaczPelnyEkran);
            Przycisk(opcjeMenu, "limit+", ustawienia.ZwiekszLimitKlatek);
            Przycisk(opcjeMenu, "limit-", ustawienia.ZmniejszFPS);
            Przycisk(opcjeMenu, "powrot", menu.Opcjewylacz);
            return;
        }
        var pocisk = Obiekt("Pocisk", "pocisk", 0, 0, 0.1f);
        pocisk.AddComponent<Rigidbody2D>();
        pocisk.AddComponent<POCISK>();
        var wrog = Obiekt("Wrog", "przeciwnik", 0, 0, 0.5f);
        wrog.AddComponent<Rigidbody2D>();
        wrog.AddComponent<SpriteRenderer>();
        var skryptWroga = wrog.AddComponent<WROG>();
        skryptWroga.HPText = wrog.AddComponent<TextMesh>();
        skryptWroga.predkosc = 1;
        // Bullet and enemy serve as templates: once out of the scene list they get no frames or
        // contacts, while copies made from them with Instantiate join the scene.
        Silnik.scena.Remove(pocisk);
        Silnik.scena.Remove(wrog);

        var gracz = Obiekt("Gracz", "Player", 0, 0, 0.5f);
        var cialo = gracz.AddComponent<Rigidbody2D>();
        var hp = new GameObject("HP").AddComponent<Text>();
        var fps = new GameObject("FPS");
        fps.AddComponent<FPS>().licznikFPS = fps.AddComponent<Text>();
        var menadzer = new GameObject("MenadzerGry").AddComponent<MENADZERGRY>();
        var ekranKoncowy = new GameObject("EkranKoncowy");
        ekranKoncowy.AddComponent<STATYSTYKI>().wyniktekst = ekranKoncowy.AddComponent<Text>();
        ekranKoncowy.SetActive(false);
        Przycisk(ekranKoncowy, "restart", menadzer.Restart);
        Przycisk(ekranKoncowy, "menu", menadzer.PowrotdoMenu);
        var skryptGracza = gracz.AddComponent<GRACZ>();
        skryptGracza.tekscik = hp;
        skryptGracza.ekrankoncowy = ekranKoncowy;
        skryptGracza.graczz2 = gracz;
        gracz.AddComponent<RUSZANIE>().gracz = cialo;
        var karabin = gracz.AddComponent<KARABIN>();
        karabin.punktWystrzalu = gracz.transform;
        karabin.pociskPrefab = pocisk;

        var spawner = Obiekt("Spawner", "Untagged", 8, 0, 0);
        var skryptSpawnera = spawner.AddComponent<SPAWNERPRZECIWNIKOW>();
        skryptSpawnera.spawner = spawner;
        skryptSpawnera.przeciwnik = wrog;
        skryptSpawnera.odstepczasowy = 3;
        Obiekt("LuckyBlock", "luckyblock", 0, 3, 0.5f);
        Obiekt("LuckyBlock", "luckyblock", 0, -3, 0.5f);
        Obiekt("Sciana", "Untagged", -8, 0, 1);
    }
}
