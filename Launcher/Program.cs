// The start: does the engine's part and no more. It registers the scenes, loads scene 0 (the startup
// patch), runs frames, prints the text of the active labels whenever it changes, and takes typed
// lines "OBJECT METHOD [VALUE]", each sent to the active GameObject of that name once it is on screen,
// as a tap on a button (or, with a value, the opener or the keyboard) would.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

namespace Launcher
{
    public static class Program
    {
        public static int Main(string[] _args)
        {
            float _seconds = 0f;
            for (int i = 0; i < _args.Length - 1; ++i)
            {
                if (_args[i] == "--persistent")
                    Engine.PersistentDataPath = _args[i + 1];
                else if (_args[i] == "--seconds")
                    _seconds = float.Parse(_args[i + 1], System.Globalization.CultureInfo.InvariantCulture);
            }
            Engine.Log = TextWriter.Null;
            if (Array.IndexOf(_args, "--log") >= 0)
                Engine.Log = Console.Error;

            BlockingCollection<string> _input = new BlockingCollection<string>();
            Thread _reader = new Thread(() =>
            {
                string _line;
                while ((_line = Console.ReadLine()) != null)
                    _input.Add(_line);
                _input.CompleteAdding();
            });
            _reader.IsBackground = true;
            _reader.Start();

            Scenes.Register();
            Engine.LoadScene(0);

            Queue<string> _pending = new Queue<string>();
            string _screen = null;
            while (!Engine.QuitRequested && (_seconds <= 0f || Engine.GameTime < _seconds))
            {
                Engine.Frame();
                string _now = ScreenText();
                if (_now != _screen)
                {
                    _screen = _now;
                    Console.WriteLine("--- " + Engine.SceneName(Engine.LoadedScene) + " (frame " + Engine.FrameCount + ")");
                    Console.Write(_now);
                }

                string _typed;
                while (_input.TryTake(out _typed))
                {
                    if (_typed.Trim() == "quit")
                    {
                        Engine.Quit();
                        return 0;
                    }
                    if (_typed.Trim().Length > 0)
                        _pending.Enqueue(_typed.Trim());
                }
                if (_pending.Count > 0 && Tap(_pending.Peek()))
                    _pending.Dequeue();
                // Without --seconds, the end of the input ends the run once its lines are sent.
                if (_seconds <= 0f && _input.IsCompleted && _pending.Count == 0)
                    break;

                Thread.Sleep((int)(Engine.FrameStep * 1000));
            }
            Engine.Quit();
            foreach (string _url in Engine.OpenedUrls)
                Console.WriteLine("Opened " + _url);
            return 0;
        }

        /// <summary>
        /// Sends the typed method to the named object once it is active, with the typed value (a
        /// number as an int, true or false as a bool) as its argument. As NGUI's touch would, an
        /// object whose collider is off takes no tap, and an active child with a collider of its
        /// own, drawn over the object, takes the tap instead; a line with a value (a list's event,
        /// the opener's or the keyboard's message) goes to the object itself.
        /// </summary>
        public static bool Tap(string _line)
        {
            string[] _parts = _line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (_parts.Length < 2)
            {
                Console.WriteLine("Type: OBJECT METHOD [VALUE]");
                return true;
            }
            GameObject _object = GameObject.Find(_parts[0]);
            if (_object == null)
                return false;
            Console.WriteLine("> " + _line);
            if (_object.GetComponent<Collider>() != null && !_object.GetComponent<Collider>().enabled)
                return true;
            Transform _tapped = _object.transform;
            for (int i = 0; _parts.Length < 3 && i < _tapped.childCount; ++i)
            {
                Transform _child = _tapped.GetChild(i);
                if (_child.gameObject.activeSelf && _child.GetComponent<Collider>() != null && _child.GetComponent<Collider>().enabled)
                    _object = _child.gameObject;
            }
            int _number;
            bool _flag;
            if (_parts.Length < 3)
                _object.SendMessage(_parts[1]);
            else if (int.TryParse(_parts[2], out _number))
                _object.SendMessage(_parts[1], _number);
            else if (bool.TryParse(_parts[2], out _flag))
                _object.SendMessage(_parts[1], _flag);
            else
                _object.SendMessage(_parts[1], _parts[2]);
            return true;
        }

        /// <summary>The text of every active label (and 2D Toolkit text mesh), in the order of the hierarchy.</summary>
        static string ScreenText()
        {
            System.Text.StringBuilder _builder = new System.Text.StringBuilder();
            foreach (GameObject _root in Engine.RootObjects())
                AppendLabels(_root.transform, _builder);
            return _builder.ToString();
        }

        static void AppendLabels(Transform _transform, System.Text.StringBuilder _builder)
        {
            if (!_transform.gameObject.activeInHierarchy)
                return;
            UILabel _label = _transform.GetComponent<UILabel>();
            if (_label != null && _label.text.Length > 0)
                _builder.Append(_transform.name).Append(": ").AppendLine(_label.text.Replace("\n", " / "));
            tk2dTextMesh _textMesh = _transform.GetComponent<tk2dTextMesh>();
            if (_textMesh != null && _textMesh.text.Length > 0)
                _builder.Append(_transform.name).Append(": ").AppendLine(_textMesh.text);
            for (int i = 0; i < _transform.childCount; ++i)
                AppendLabels(_transform.GetChild(i), _builder);
        }
    }
}
