/*
 * Runs the game as a text console: Main registers the scene builders, starts the first scene and
 * runs a frame, then passes each non-blank, trimmed line to Run until input ends. Run splits off
 * the command word, acts on it, and runs one frame afterwards; wait, look and unknown commands
 * return before that frame.
 */
using System;
using System.Globalization;
using System.Linq;
using AVSharedScripts;
using UnityEngine;

/// <summary>
/// The start: does the host's part. It loads a scene (Loader, or the one named on the command line),
/// then takes one user action a line from standard input, running frames between them.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Registered first so that the scene Host.Start is asked for (Loader, unless a name is the
        // first argument) has a builder.
        Scenes.Register();
        Host.Start(args.Length > 0 ? args[0] : "Loader");
        Host.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() != string.Empty)
                Run(line.Trim());
        }
        Host.Quit();
    }

    public static void Run(string line)
    {
        // Only the first space splits: "type hello world" gives command type and argument "hello
        // world"; a line with no space has an empty argument.
        var space = line.IndexOf(' ');
        var command = space < 0 ? line : line.Substring(0, space);
        var argument = space < 0 ? string.Empty : line.Substring(space + 1);
        switch (command)
        {
            case "click":
                // Host.Click is tried first, and only if it returns false is an active object with
                // that exact name tapped through Scenes.ClickObject.
                if (!Host.Click(argument) && !Scenes.ClickObject(argument))
                    Console.WriteLine("Nothing shows '" + argument + "'.");
                break;
            case "type":
                if (!Host.Type(argument))
                    Console.WriteLine("No text field shows.");
                break;
            case "key":
                KeyCode key;
                // Enum.TryParse here is case-sensitive, so "Escape" presses the key while "escape"
                // prints the error.
                if (Enum.TryParse(argument, out key))
                    Input.PressKey(key);
                else
                    Console.WriteLine("No key '" + argument + "'.");
                break;
            case "wait":
                // Parsed with the invariant culture, so "0.5" means half a second whatever the
                // machine's locale.
                Host.Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                return;
            case "look":
                Host.Frame();
                Console.WriteLine("Scene: " + Application.loadedLevelName);
                Console.Write(Host.Look());
                foreach (var text in Scenes.Texts())
                    Console.WriteLine(text);
                return;
            case "scene":
                Application.LoadLevel(argument);
                break;
            case "open":
                Open(argument.Split(' '));
                break;
            case "login":
                // Each word is NAME:SCORE; "ann:120 bob:45" logs in with two friends, ann scoring
                // 120 and bob 45. Empty entries are dropped, so repeated spaces add no blank
                // friend.
                AVFacebook.Instance.LogIn(argument.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(friend => new AVFacebookUser
                {
                    UserName = friend.Split(':')[0],
                    Score = int.Parse(friend.Split(':')[1])
                }).ToArray());
                break;
            case "logout":
                AVFacebook.Instance.LogOut();
                break;
            // The missing runner's part: a run starts, and its score so far.
            case "play":
                TempData.GameState = GameState.Playing;
                foreach (var friends in Host.AllGameObjects().Select(go => go.GetComponent<InGameFacebookFriends>()).Where(f => f != null))
                    friends.StartRun();
                break;
            case "score":
                TempData.ScoreThisRun = int.Parse(argument);
                break;
            default:
                Console.WriteLine("Commands: click TEXT, type TEXT, key NAME, wait SECONDS, look, scene NAME, open MENU [cost], login NAME:SCORE ..., logout, play, score N");
                return;
        }
        Host.Frame();
    }

    /// <summary>What the game's missing callers do: show a menu on the menu stack, or the not-enough-gems menu for a cost.</summary>
    static void Open(string[] words)
    {
        // Takes the first object with that name that carries an IMenu, subclasses included. With
        // "open NotEnoughGems 30" the gems menu gets Show(30), or Show(0) without a cost; any
        // other menu is pushed onto NMenuManager's stack.
        var menu = Host.AllGameObjects().Where(go => go.name == words[0]).Select(go => go.GetComponent<IMenu>()).FirstOrDefault(m => m != null);
        if (menu == null)
            Console.WriteLine("No menu '" + words[0] + "'.");
        else if (menu is MenuNotEnoughGems)
            ((MenuNotEnoughGems)menu).Show(words.Length > 1 ? int.Parse(words[1]) : 0);
        else
            NMenuManager.Manager.PushMenu(menu);
    }
}
