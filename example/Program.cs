// The start: does the engine's part for the game's scripts. It builds the start scene and runs the
// frames that load the menu, then runs one command a line from standard input (see README).
Game.Boot();
string line;
while ((line = System.Console.ReadLine()) != null)
	Game.Run(line);
