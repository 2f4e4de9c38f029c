/*
 * Runs end-to-end HTTP tests against the site. Site launches start.sh with two free ports in its
 * environment and polls the root page once a second until it answers. When disposed, it kills that
 * process. Through IClassFixture, xUnit shares one Site across every test in SiteTests. Each test
 * builds clients with their own cookie jar and with redirects turned off, so login state stays
 * separate and redirect targets can be read from the Location header.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace LoginScreenDemo.Tests;

/// <summary>
/// The site, started through start.sh on free ports for all the tests, and stopped after them.
/// </summary>
public sealed class Site : IDisposable
{
    readonly Process process;
    public readonly Uri Address;
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));

    public Site()
    {
        int port = FreePort(), fcgiPort = FreePort();
        var start = new ProcessStartInfo("bash", Path.Combine(Root, "start.sh"));
        start.Environment["PORT"] = port.ToString();
        start.Environment["FCGI_PORT"] = fcgiPort.ToString();
        process = Process.Start(start)!;
        Address = new Uri($"http://127.0.0.1:{port}/");
        using var client = new HttpClient { BaseAddress = Address };
        // Thread.Sleep is the loop step, so it runs only after a failed attempt. The exception
        // filter swallows failures only while the process is still running and under five minutes
        // have passed. After that the exception escapes and the fixture fails to construct.
        for (var waited = Stopwatch.StartNew(); ; Thread.Sleep(1000))
        {
            try
            {
                client.GetAsync("/").Result.EnsureSuccessStatusCode();
                return;
            }
            catch (Exception) when (!process.HasExited && waited.Elapsed < TimeSpan.FromMinutes(5)) { }
        }
    }

    static int FreePort()
    {
        // Port 0 lets the operating system pick an unused port. Stopping the listener releases it
        // so the site can bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        // kill without options sends SIGTERM to the bash process. The code waits for both the kill
        // command and the site process to exit.
        Process.Start("kill", process.Id.ToString())!.WaitForExit();
        process.WaitForExit();
    }
}

public class SiteTests(Site site) : IClassFixture<Site>
{
    /// <summary>
    /// A fresh CookieContainer gives each client its own session. AllowAutoRedirect false keeps 3xx
    /// responses visible to RedirectOf.
    /// </summary>
    HttpClient Client() =>
        new(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { BaseAddress = site.Address };

    /// <summary>
    /// Returns the raw response body. The tests treat a body of exactly "1" as a successful login
    /// and anything else as the form page with its errors.
    /// </summary>
    static async Task<string> Login(HttpClient client, string loginName, string password)
    {
        var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["LoginName"] = loginName, ["Password"] = password });
        return await (await client.PostAsync("/Home/Login", form)).Content.ReadAsStringAsync();
    }

    /// <summary>
    /// Drops any query string from the Location header, so "/Home/Login?x=1" becomes "/Home/Login".
    /// Returns null when the response has no Location.
    /// </summary>
    static async Task<string?> RedirectOf(HttpClient client, string path) =>
        (await client.GetAsync(path)).Headers.Location?.OriginalString.Split('?')[0];

    [Fact]
    public async Task LandingPageLinksToLogin()
    {
        var response = await Client().GetAsync("/");
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Contains("href=\"/Home/Login\"", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task SiteMapIsForLoggedInUsersUntilLogout()
    {
        var client = Client();
        Assert.Equal("/Home/Login", await RedirectOf(client, "/Home/SiteMap"));
        Assert.Equal("1", await Login(client, "moniter", "moniter123"));
        Assert.Contains("moniter (Moniter)", await client.GetStringAsync("/Home/SiteMap"));
        // After logout the same cookie jar must no longer open the site map.
        Assert.Equal("/", await RedirectOf(client, "/Home/Logout"));
        Assert.Equal("/Home/Login", await RedirectOf(client, "/Home/SiteMap"));
    }

    [Fact]
    public async Task WrongPasswordAnswersTheFormWithTheError()
    {
        var answer = await Login(Client(), "moniter", "organizer123");
        Assert.Contains("<form", answer);
        Assert.Contains("Invalid user name and password!", answer);

        // The table holds a salted hash of the password, and that hash doesn't log in itself.
        var read = Process.Start(new ProcessStartInfo("sqlite3", [Path.Combine(Site.Root, "src/App_Data/Student.db"), "SELECT Password FROM tblLogin WHERE LoginName = 'moniter'"]) { RedirectStandardOutput = true })!;
        // Trim removes the trailing newline that sqlite3 prints after the value.
        var stored = read.StandardOutput.ReadToEnd().Trim();
        Assert.NotEqual("moniter123", stored);
        Assert.Contains("Invalid user name and password!", await Login(Client(), "moniter", stored));
    }

    [Fact]
    public async Task EmptyFieldsAnswerBothRequiredMessages()
    {
        var answer = await Login(Client(), "", "");
        Assert.Contains("Please enter valid user name.", answer);
        Assert.Contains("Please enter valid password.", answer);
    }

    [Fact]
    public async Task EachAreaOpensToItsOwnRoleAlone()
    {
        // Roles are a ';'-joined string and the check is a substring test, so admin, holding
        // "Moniter;Organizer", reaches both areas.
        foreach (var (loginName, roles) in new[] { ("moniter", "Moniter"), ("organizer", "Organizer"), ("admin", "Moniter;Organizer") })
        {
            var client = Client();
            Assert.Equal("1", await Login(client, loginName, loginName + "123"));
            foreach (var area in new[] { "Moniter", "Organizer" })
            {
                if (!roles.Contains(area))
                {
                    // An area outside the user's roles redirects to the login page.
                    Assert.Equal("/Home/Login", await RedirectOf(client, $"/{area}/Home/Index"));
                    continue;
                }
                // Every action page in a permitted area must contain the area's name.
                foreach (var action in new[] { "Index", "Task1", "Task2" })
                    Assert.Contains(area, await client.GetStringAsync($"/{area}/Home/{action}"));
            }
        }
    }
}
