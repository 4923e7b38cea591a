// Does the engine's part for the self-test: builds the scene that specs needs and calls its Start.
using UnityEngine;

new GameObject("box");
GameObject ball = new GameObject("ball");
ball.renderer = new Renderer();
new specs().Start();
