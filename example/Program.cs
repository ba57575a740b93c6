// The start: plays the scene Kusamushiri from typed lines (tap NAME, click NAME, send NAME METHOD, wait SECONDS).
using System;

KusamushiriScene.Start("PlayerPrefs.txt");
string line;
while ((line = Console.ReadLine()) != null)
{
    KusamushiriScene.Do(line);
}
