// Stand-in for the school portal's web server: login and session check for the users given as
// usuario=senha arguments. Sessions live in memory, so a restart ends them all.
using System.Collections.Concurrent;

var usuarios = args.Where(a => a.Contains('=')).Select(a => a.Split('=', 2)).ToDictionary(a => a[0], a => a[1]);
var sessoes = new ConcurrentDictionary<string, string>();
var app = WebApplication.Create(args);

app.MapPost("/login.asp", async (HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    string usuario = form["usuario"], token = Guid.NewGuid().ToString("N");
    if (!usuarios.TryGetValue(usuario, out var senha) || senha != form["senha"])
        return Results.Unauthorized();
    sessoes[token] = usuario;
    return Results.Text(token);
});
app.MapGet("/session.asp", (string token) => sessoes.ContainsKey(token) ? "1" : "0");

app.Run();
