// The phone's part: starts the app on the platform stand-in and turns each input line "resume" into the
// user coming back to the app. An optional argument sets the portal URL.
using System;
using DalveZa;
using Host;

if (args.Length > 0)
    SettingsKeys.UrlSistema = args[0];
var app = Platform.Start();
while (Console.ReadLine() is string linha)
    if (linha == "resume")
        app.SendResume();
