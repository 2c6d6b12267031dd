// The model's UnitType is the one every file means by the simple name UnitType.
global using UnitType = Cal6320WinApp.Model.UnitType;
