// Plays the Unity player's part for the first scene and no more: the scene holds the object "Ads"
// with AdBanner and an object with Login. After a few simulated seconds it prints the scene then
// open; PLAYFAB_COUNTRY sets the player's country.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

new GameObject("Ads").AddComponent<AdBanner>();
new GameObject("Login").AddComponent<Login>();
Host.Run(3);
Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
