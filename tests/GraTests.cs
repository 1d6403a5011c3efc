/*
 * Plays the game without a window by passing typed commands to GRA.Polecenie, then checks scene
 * objects, screen text, saved settings and static game state. Each test starts with a new
 * temporary PlayerPrefs file and a freshly loaded menu, but Time, Screen, the mixer and the static
 * scores carry over from earlier tests. Frame counts assume 60 frames per second.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Xunit;

public class GraTests
{
    public GraTests()
    {
        PlayerPrefs.plik = Path.GetTempFileName();
        GRA.Uruchom();
    }

    /// <summary>
    /// Runs the commands in order and returns only the last screen.
    /// </summary>
    static string Wpisz(params string[] polecenia) => polecenia.Aggregate("", (_, polecenie) => GRA.Polecenie(polecenie));

    static GameObject Obiekt(string nazwa) => Silnik.scena.Find(o => o.name == nazwa);

    static string Tekst(string nazwa) => Obiekt(nazwa).GetComponent<Text>().text;

    static GRACZ Graj()
    {
        Wpisz("graj");
        return Object.FindObjectOfType<GRACZ>();
    }

    [Fact]
    public void MenuGlowneZmieniaPanele_ZaczynaGre_IKonczyProgram()
    {
        // Scores of 3 and a stopped clock are set first, so the test can see that starting a game
        // resets them to 0 and 1.
        STATYSTYKI.wynik = GRACZ.wynik = 3;
        Time.timeScale = 0;
        Wpisz("opcje");
        Assert.True(Obiekt("OpcjeMenu").active && !Obiekt("MenuGlowne").active);
        Wpisz("powrot");
        Assert.True(Obiekt("MenuGlowne").active && !Obiekt("OpcjeMenu").active);
        Graj();
        Assert.Equal((1, 0, 0, 1f), (Silnik.numerSceny, STATYSTYKI.wynik, GRACZ.wynik, Time.timeScale));
        GRA.Uruchom();
        Wpisz("wyjscie");
        Assert.True(Silnik.koniec);
        // Silnik.koniec is static and would otherwise stay set for the tests that follow.
        Silnik.koniec = false;
    }

    [Fact]
    public void GlosnoscTrafiaDoMikseraIWracaPrzyStarcie()
    {
        Assert.Contains("glosnosc -20", Wpisz("opcje", "glosnosc -20"));
        // Zeroing the mixer shows that the -20 after the restart comes from the saved setting, not
        // from the leftover mixer.
        GRA.mikser.SetFloat("glosnosc", 0);
        Assert.Contains("glosnosc -20", GRA.Uruchom());
        Assert.Equal(-20, Obiekt("OpcjeMenu").GetComponent<Slider>().value);
    }

    [Fact]
    public void PelnyEkranJestZapisanyIWracaPrzyStarcie()
    {
        Wpisz("opcje", "pelnyekran tak");
        Screen.fullScreen = false;
        GRA.Uruchom();
        Assert.True(Screen.fullScreen);
        Wpisz("opcje", "pelnyekran nie");
        GRA.Uruchom();
        Assert.False(Screen.fullScreen);
    }

    [Fact]
    public void LimitKlatekRosnieSpadaDo30IUstalaKlatke()
    {
        Assert.Contains("OpcjeMenu (0.00, 0.00) 70", Wpisz("opcje", "limit+"));
        GRA.Uruchom();
        Assert.Equal(70, Application.targetFrameRate);
        // From 70, each limit- lowers the limit by 10: 60, 50, 40, then 30. A further press stays
        // at 30, where a frame lasts 1/30 s.
        Wpisz("opcje", "limit-", "limit-", "limit-");
        Assert.Equal("40", Tekst("OpcjeMenu"));
        Wpisz("limit-");
        Assert.Equal("30", Tekst("OpcjeMenu"));
        Wpisz("limit-");
        Assert.Equal((30, "30", 1f / 30), (PlayerPrefs.GetInt("LimitFPS"), Tekst("OpcjeMenu"), Time.unscaledDeltaTime));
    }

    [Fact]
    public void LicznikFPSPokazujeKlatkiNaSekunde()
    {
        Wpisz("graj", "klatki 60");
        // 60 frames at 60 per second make one second, so the counter may read 59 or 60.
        Assert.Matches("^FPS: (59|60)$", Tekst("FPS"));
    }

    [Fact]
    public void KlawiszeRuszajaGraczemAEscapeWracaDoMenu()
    {
        var gracz = Graj().transform;
        Wpisz("klatki 10 D");
        Assert.True(gracz.position.x > 0 && gracz.localScale.x == 5);
        Wpisz("klatki 30 A");
        Assert.True(gracz.position.x < 0 && gracz.localScale.x == -5);
        Wpisz("klatki 10 W");
        Assert.True(gracz.position.y > 0);
        Wpisz("klatki 20 S");
        Assert.True(gracz.position.y < 0);
        Wpisz("klatki 1 Escape");
        Assert.Equal(0, Silnik.numerSceny);
    }

    [Fact]
    public void KarabinStrzelaPiecRazyNaSekundeWStroneGraczaAScianaNiszczyPocisk()
    {
        Wpisz("graj", "klatki 60 Space");
        var pociski = Silnik.scena.FindAll(o => o.name == "Pocisk");
        Assert.Equal(5, pociski.Count);
        // One second of holding Space gives five bullets, all flying right because the player
        // faces right at the start.
        Assert.All(pociski, p => Assert.True(p.transform.position.x > 1));
        Wpisz("klatki 20 A", "klatki 1 Space");
        var lewy = Silnik.scena.FindLast(o => o.name == "Pocisk").transform;
        Wpisz("klatki 5");
        Assert.True(lewy.position.x < -1);
        Wpisz("klatki 60");
        // A destroyed object converts to false; the bullet flying left meets the wall at x -8
        // within 60 frames.
        Assert.False(lewy.gameObject);
    }

    [Fact]
    public void SpawnerWysylaWrogaPoTrzechSekundachIKolejnych()
    {
        // 170 frames are about 2.8 s, which is too early; 190 frames are about 3.2 s, and the new
        // enemy is still near the spawner at x 8.
        Wpisz("graj", "klatki 170");
        Assert.Null(Obiekt("Wrog"));
        Wpisz("klatki 20");
        Assert.True(Obiekt("Wrog").transform.position.x > 7.5f);
        Wpisz("klatki 600");
        Assert.True(Silnik.scena.Count(o => o.name == "Wrog") > 1);
    }

    [Fact]
    public void WrogIdzieDoGraczaIGinieOdDziesieciuPociskow()
    {
        Wpisz("graj", "klatki 185");
        var wrog = Object.FindObjectOfType<WROG>();
        var x = wrog.transform.position.x;
        Wpisz("klatki 60");
        Assert.True(wrog.transform.position.x < x);
        for (int i = 0; i < 600 && wrog.gameObject; i++)
        {
            Wpisz("klatki 1 Space");
        }
        Assert.Equal((0f, 1), (wrog.hp, STATYSTYKI.wynik));
    }

    [Fact]
    public void GraczLeczySieDotknietymBlokiemIGinieOdWroga()
    {
        var gracz = Graj();
        gracz.hp = 25;
        // Moving down reaches the block at y -3, which heals 25 to 30 and is removed, leaving only
        // the block at y 3.
        Wpisz("klatki 70 S");
        Assert.Equal("30HP", gracz.tekscik.text);
        Assert.Equal(3, Assert.Single(Silnik.scena, o => o.name == "LuckyBlock").transform.position.y);
        GRA.Uruchom();
        gracz = Graj();
        gracz.hp = 1;
        Wpisz("klatki 900");
        Assert.Equal("0HP", gracz.tekscik.text);
        Assert.True(!gracz.gameObject.active && Obiekt("EkranKoncowy").active && Time.timeScale == 0);
    }

    [Fact]
    public void EkranKoncowyPokazujeWynikANajlepszyZostajeWMenu()
    {
        Graj().hp = 1;
        STATYSTYKI.wynik = 3;
        Wpisz("klatki 900");
        Assert.Equal("3", Tekst("EkranKoncowy"));
        Wpisz("restart");
        Assert.Equal((1, 0, 1f), (Silnik.numerSceny, STATYSTYKI.wynik, Time.timeScale));
        Object.FindObjectOfType<GRACZ>().hp = 1;
        Wpisz("klatki 900");
        Assert.Equal("0", Tekst("EkranKoncowy"));
        Wpisz("menu");
        // The best score of 3 stays after a later game scores 0, and again after the menu is
        // loaded anew.
        Assert.Equal("3", Tekst("MenuGlowne"));
        GRA.Uruchom();
        Assert.Equal("3", Tekst("MenuGlowne"));
    }

    [Fact]
    public void PolecenieSpozaEkranuDajeJednaLinieINicNieZmienia()
    {
        var czas = Time.time;
        // None of these is valid on the main menu, so each prints one line, runs no frame and
        // leaves Time.time, the frame limit and the scene unchanged.
        Assert.All(new[] { "", "foo", "limit+", "restart", "glosnosc x", "klatki 5 Q" }, p => Assert.DoesNotContain("\n", GRA.Polecenie(p)));
        Assert.Equal((czas, 60, 0), (Time.time, Application.targetFrameRate, Silnik.numerSceny));
    }
}
