// The parameter table is the one of 033 (WallBoard.Utils), built here from its own file.
global using ParameterDefinitions = WallBoard.Utils.ParameterDefinitions;
global using ParameterObj = WallBoard.Utils.ParameterObj;
