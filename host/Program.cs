/*
 * Runs the game without a screen and drives it from the console. Main takes the save folder from
 * "--save" and defaults to "save". Start then sets the paths, the loopback servers and the first
 * scene. After that, every line on standard input goes to Execute, and each command it knows is
 * followed by one Player.Frame. Commands reach the game by reflection (call), by acting on objects
 * named by slash-joined paths (click, type), or by loading scenes, and show prints what is
 * visible. Call refuses any method the game's IL stores into PurchaseProduct.OnPurchaseComplete, a
 * set found once by scanning every method body with Instructions and Resolve.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The Unity player's part: starts the game from its first scene, then reads the player's
    /// commands, one per line, and runs one frame after each.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Guards StartServers, so calling Start more than once starts the loopback servers only
        /// the first time.
        /// </summary>
        private static bool serversStarted;

        public static int Main(string[] args)
        {
            // The folder is the word after "--save". If "--save" is the last argument or is
            // absent, the fallback "save" is used: {"--save","s1"} gives at = 0 and the folder
            // "s1".
            int at = Array.IndexOf(args, "--save");
            Start(at >= 0 && at + 1 < args.Length ? args[at + 1] : "save");
            string line;
            // Stops at end of input (ReadLine returns null) or when Execute returns false for
            // "quit". The exit code is 0 either way.
            while ((line = Console.ReadLine()) != null && Execute(line))
            {
            }
            return 0;
        }

        // Builds the first scene and runs frames until it has moved on to the title.
        public static void Start(string saveFolder)
        {
            Player.Reset();
            // A relative folder is resolved against the current directory at this moment and
            // stored as a full path.
            Application.persistentDataPath = Path.GetFullPath(saveFolder);
            Directory.CreateDirectory(Application.persistentDataPath);
            Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
            Player.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
            // Must come after persistentDataPath is set, because the SMTP sink writes into the
            // "mail" folder under it.
            StartServers();
            // The scene table is installed before the first load, which needs it to build the
            // scene.
            Player.SceneTable = Scenes.Get;
            Player.LoadSceneNow(Scenes.First);
            // Stops as soon as the current scene is no longer the first one. If that never
            // happens, Start still returns after 600 frames, without any error.
            for (int i = 0; i < 600 && Player.CurrentScene == Scenes.First; i++)
            {
                Player.Frame();
            }
        }

        // The loopback stand-ins for the servers the game talks to; a setting already given wins.
        private static void StartServers()
        {
            if (serversStarted)
            {
                return;
            }
            serversStarted = true;
            // A value already in the environment wins, so the game can be pointed at other
            // servers. MailController.Send splits this "host:port" at the last colon and turns SSL
            // off.
            if (Environment.GetEnvironmentVariable("GAME_NTP_SERVER") == null)
            {
                Environment.SetEnvironmentVariable("GAME_NTP_SERVER", "127.0.0.1:" + Servers.NtpServer.Start());
            }
            if (Environment.GetEnvironmentVariable("GAME_SMTP_SERVER") == null)
            {
                string mail = Path.Combine(Application.persistentDataPath, "mail");
                Environment.SetEnvironmentVariable("GAME_SMTP_SERVER", "127.0.0.1:" + Servers.SmtpSink.Start(mail));
            }
        }

        // Runs one command and the frame after it; false when the player quits.
        public static bool Execute(string line)
        {
            // Splits into the command word and the rest, so the text after the command keeps its
            // inner spaces. A blank line is ignored and runs no frame.
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return true;
            }
            string rest = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "call":
                    Call(rest);
                    break;
                case "click":
                    Click(rest);
                    break;
                case "touch":
                    Player.Touch();
                    break;
                case "type":
                    Type(rest);
                    break;
                case "wait":
                    // Parses with the invariant culture, so "0.5" works under any locale. A
                    // malformed number throws FormatException out of Execute.
                    Player.Wait(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "scene":
                    SceneManager.LoadScene(rest);
                    break;
                case "show":
                    Show();
                    break;
                case "quit":
                    // Quit returns before the frame, which ends the loop in Main.
                    return false;
                default:
                    // An unknown command is reported and no frame is run for it.
                    Console.WriteLine("[host] unknown command: " + words[0]);
                    return true;
            }
            // Every known command except quit is followed by exactly one frame, so its effects are
            // processed before the next line is read.
            Player.Frame();
            return true;
        }

        // A button wired in the scene to a handler: the method on the live component of that type.
        private static void Call(string rest)
        {
            string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Splits at the last dot, so namespaced names keep their dots: "Ns.Ctl.OnClick" gives
            // type "Ns.Ctl" and method "OnClick".
            int dot = words[0].LastIndexOf('.');
            string typeName = words[0].Substring(0, dot);
            string methodName = words[0].Substring(dot + 1);
            // Looks in the game's assembly first, then in the assembly that holds GameObject.
            System.Type type = typeof(SceneUtil).Assembly.GetType(typeName) ?? typeof(GameObject).Assembly.GetType(typeName);
            // Active objects are sorted first, so an active component of the type wins over an
            // inactive one. Inactive components still count when no active one exists.
            Component target = type == null ? null : Player.AllObjects()
                .OrderBy(g => g.activeInHierarchy ? 0 : 1)
                .SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => type.IsInstanceOfType(c));
            // Picks the first public method with that name that fits the number of given
            // arguments. With one argument, M(int a, int b = 0) matches, but M(int a, int b) does
            // not.
            MethodInfo method = type?.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Count(p => !p.IsOptional) <= words.Length - 1
                    && m.GetParameters().Length >= words.Length - 1);
            // A static method needs no live component, while an instance method does.
            if (method == null || (target == null && !method.IsStatic))
            {
                Console.WriteLine("[host] no live public " + words[0]);
                return;
            }
            // Methods the game hands to the store's purchase-complete callback are refused, so
            // only a purchase can run them.
            if (storeCallbacks.Contains((method.DeclaringType, method.Name)))
            {
                Console.WriteLine("[host] only the store calls " + words[0]);
                return;
            }
            Button[] buttons = Scenes.ButtonsOf(target, method);
            // The check applies only when buttons are wired to the method. The call is then
            // refused unless at least one of them is both active and interactable.
            if (buttons.Length > 0 && !buttons.Any(b => b.interactable && b.gameObject.activeInHierarchy))
            {
                // Reports an active button's path first, if there is one.
                Console.WriteLine("[host] nothing to tap at " + PathOf(buttons.OrderBy(b => b.gameObject.activeInHierarchy ? 0 : 1).First().gameObject));
                return;
            }
            // Arguments are converted in order. Parameters without a given word get their declared
            // default value. A conversion error here is outside the try and propagates out.
            object[] args = method.GetParameters().Select((p, i) => i + 1 < words.Length ? Convert(words[i + 1], p.ParameterType) : p.DefaultValue).ToArray();
            try
            {
                method.Invoke(method.IsStatic ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown by the method itself is recorded and logged rather than
                // rethrown, so the command loop goes on.
                Player.Exceptions.Add(e.InnerException);
                Debug.LogException(e.InnerException);
            }
        }

        // The methods the code hands to a PurchaseProduct.OnPurchaseComplete (an ldftn stored into that field).
        private static readonly HashSet<(System.Type, string)> storeCallbacks = StoreCallbacks();

        /// <summary>
        /// Pairs each ldftn with the next stfld in the same method body. The delegate construction
        /// in between does not clear the pending ldftn. When that stfld targets OnPurchaseComplete,
        /// the method the ldftn loaded is recorded.
        /// </summary>
        private static HashSet<(System.Type, string)> StoreCallbacks()
        {
            // The field's metadata token, compared with the raw 4-byte operands of stfld.
            int complete = typeof(PurchaseProduct).GetField(nameof(PurchaseProduct.OnPurchaseComplete)).MetadataToken;
            HashSet<(System.Type, string)> found = new HashSet<(System.Type, string)>();
            (MethodBase, int) handed = (null, 0);
            foreach ((MethodBase m, OpCode op, int token) in Instructions())
            {
                if (op == OpCodes.Ldftn)
                {
                    handed = (m, token);
                }
                else if (op == OpCodes.Stfld)
                {
                    // Requiring the same method stops an ldftn at the end of one body from pairing
                    // with a store in the next.
                    if (token == complete && handed.Item1 == m)
                    {
                        MethodBase callback = Resolve(m, handed.Item2) as MethodBase;
                        found.Add((callback.DeclaringType, callback.Name));
                    }
                    // Any stfld clears the pending ldftn, so an earlier function pointer is not
                    // matched with a later, unrelated store.
                    handed = (null, 0);
                }
            }
            return found;
        }

        // The game's IL, one instruction at a time: its method, opcode and 4-byte operand (0 for others).
        public static IEnumerable<(MethodBase, OpCode, int)> Instructions()
        {
            // Maps each opcode value to its OpCode, using every public static field of OpCodes.
            // Two-byte opcodes have values of the form 0xFExx.
            Dictionary<short, OpCode> codes = typeof(OpCodes).GetFields().Select(f => (OpCode)f.GetValue(null)).ToDictionary(o => o.Value);
            BindingFlags declared = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (System.Type t in typeof(SceneUtil).Assembly.GetTypes())
            {
                foreach (MethodBase m in t.GetMethods(declared).Concat<MethodBase>(t.GetConstructors(declared)))
                {
                    // Methods without a body, such as abstract or extern ones, give an empty array
                    // and yield nothing.
                    byte[] il = m.GetMethodBody()?.GetILAsByteArray() ?? Array.Empty<byte>();
                    for (int i = 0; i < il.Length;)
                    {
                        // A 0xFE byte begins a two-byte opcode. Its second byte is combined into
                        // the short key.
                        OpCode op = codes[il[i] == 0xFE ? (short)(0xFE00 | il[i + 1]) : il[i]];
                        // op.Size is the length of the opcode itself, so i now points at the
                        // operand.
                        i += op.Size;
                        // Operand length follows the operand type. A switch holds a 4-byte count N
                        // followed by N 4-byte targets, so N = 3 takes 16 bytes. Tokens, 4-byte
                        // integers, floats and long branches fall to the default of 4.
                        int size = op.OperandType switch
                        {
                            OperandType.InlineNone => 0,
                            OperandType.ShortInlineBrTarget or OperandType.ShortInlineI or OperandType.ShortInlineVar => 1,
                            OperandType.InlineVar => 2,
                            OperandType.InlineI8 or OperandType.InlineR => 8,
                            OperandType.InlineSwitch => 4 + 4 * BitConverter.ToInt32(il, i),
                            _ => 4,
                        };
                        // Only 4-byte operands are reported. Tokens come back raw, to be passed to
                        // Resolve.
                        yield return (m, op, size == 4 ? BitConverter.ToInt32(il, i) : 0);
                        i += size;
                    }
                }
            }
        }

        // The member a token of that method's IL names.
        public static MemberInfo Resolve(MethodBase m, int token)
        {
            // Passes the generic arguments of the declaring type and of the method, so tokens that
            // refer to generic parameters can be resolved.
            return m.Module.ResolveMember(token, m.DeclaringType.IsGenericType ? m.DeclaringType.GetGenericArguments() : null,
                m.IsGenericMethod ? m.GetGenericArguments() : null);
        }

        private static object Convert(string word, System.Type type)
        {
            if (type.IsEnum)
            {
                // Enum.Parse is case-sensitive here and also accepts numeric strings.
                return Enum.Parse(type, word);
            }
            return System.Convert.ChangeType(word, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        // A tap on the button at that path: its listeners, and the tap entries of its event trigger.
        private static void Click(string path)
        {
            GameObject go = Find(path);
            Button button = go?.GetComponents<Button>().FirstOrDefault();
            EventTrigger trigger = go?.GetComponents<EventTrigger>().FirstOrDefault();
            // Refused when the object is missing or inactive, has neither a Button nor an
            // EventTrigger, or has a Button that is not interactable.
            if (go == null || !go.activeInHierarchy || (button == null && trigger == null) || (button != null && !button.interactable))
            {
                Console.WriteLine("[host] nothing to tap at " + path);
                return;
            }
            // When both components are present, the Button's listeners run first, then the
            // trigger's tap entries.
            button?.onClick.Invoke();
            trigger?.Tap();
        }

        private static void Type(string rest)
        {
            // The first word is the path and the rest is the text, spaces included. With no text,
            // the field is set to "".
            string[] words = rest.Split(' ', 2);
            InputField field = Find(words[0])?.GetComponents<InputField>().FirstOrDefault();
            if (field == null)
            {
                Console.WriteLine("[host] no input field at " + words[0]);
                return;
            }
            field.text = words.Length > 1 ? words[1] : "";
            // Raises onEndEdit with the new text, as a finished edit does, so listeners that react
            // at the end of an edit run.
            field.onEndEdit.Invoke(field.text);
        }

        // The object at that path as it stands; nothing is made for a missing one.
        public static GameObject Find(string path)
        {
            // The first segment is matched among the scene roots, then each later segment among
            // the children. On duplicate names the first match wins, and a missing segment makes
            // the result null.
            string[] parts = path.Split('/');
            GameObject go = Player.Roots().FirstOrDefault(g => g.name == parts[0]);
            foreach (string part in parts.Skip(1))
            {
                go = go?.transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == part);
            }
            return go;
        }

        public static string PathOf(GameObject go)
        {
            // Builds the path recursively up to the root, for example "Canvas/MainPanel/OkButton".
            // Find walks the same form back when names are unique.
            return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
        }

        // The screen: each active panel, each active Text as "path: text", each active Button with its state.
        public static void Show()
        {
            // Copies the roots before iterating.
            foreach (GameObject root in Player.Roots().ToList())
            {
                // GetComponentsInChildren without includeInactive skips inactive objects, which is
                // why only active ones are listed.
                foreach (Transform t in root.GetComponentsInChildren<Transform>())
                {
                    // Any object whose name ends in "Panel" is listed as a panel.
                    if (t.gameObject.name.EndsWith("Panel"))
                    {
                        Console.WriteLine(PathOf(t.gameObject) + " [panel]");
                    }
                    foreach (Component c in t.gameObject.GetComponents<Component>())
                    {
                        // A Text is printed only when it is enabled and not empty. Newlines become
                        // " / " so that each entry stays on one line.
                        if (c is Text text && text.enabled && !string.IsNullOrEmpty(text.text))
                        {
                            Console.WriteLine(PathOf(t.gameObject) + ": " + text.text.Replace("\n", " / "));
                        }
                        else if (c is Button button)
                        {
                            // Every Button on an active object is listed, with ", disabled" when
                            // it is not interactable.
                            Console.WriteLine(PathOf(t.gameObject) + " [button" + (button.interactable ? "" : ", disabled") + "]");
                        }
                    }
                }
            }
        }
    }
}
