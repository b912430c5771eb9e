using System;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// Rating
	/// </summary>
	[CLSCompliant(true)]
	public enum Rating
	{
/// <summary>
/// EarlyChildhood
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Rating/EarlyChildhood.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		EarlyChildhood = 0,
/// <summary>
/// Everyone
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Rating/Everyone.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Everyone = 1,
/// <summary>
/// Everyone10AndOlder
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Rating/Everyone10AndOlder.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Everyone10AndOlder = 2,
/// <summary>
/// Teen
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Rating/Teen.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Teen = 3,
/// <summary>
/// Unrated
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Rating/Unrated.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Unrated = 4,
/// <summary>
/// Mature
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Rating/Mature.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Mature = 5,
/// <summary>
/// AdultsOnly
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Rating/AdultsOnly.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		AdultsOnly = 6,
}
	/// <summary>
	/// Xbox360ControllerButton
	/// </summary>
	[CLSCompliant(true)]
	public enum Xbox360ControllerButton
	{
/// <summary>
/// A
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/A.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		A = 0,
/// <summary>
/// X
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/X.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		X = 1,
/// <summary>
/// Start
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/Start.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Start = 2,
/// <summary>
/// Y
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/Y.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Y = 3,
/// <summary>
/// B
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/B.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		B = 4,
/// <summary>
/// Back
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/Back.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Back = 5,
/// <summary>
/// DPadDown
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/DPadDown.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		DPadDown = 6,
/// <summary>
/// DPadLeft
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/DPadLeft.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		DPadLeft = 7,
/// <summary>
/// DPadRight
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/DPadRight.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		DPadRight = 8,
/// <summary>
/// DPadUp
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/DPadUp.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		DPadUp = 9,
/// <summary>
/// LeftAnalogDown
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/LeftAnalogDown.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		LeftAnalogDown = 10,
/// <summary>
/// LeftAnalogLeft
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/LeftAnalogLeft.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		LeftAnalogLeft = 11,
/// <summary>
/// LeftAnalogRight
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/LeftAnalogRight.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		LeftAnalogRight = 12,
/// <summary>
/// LeftAnalogUp
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/LeftAnalogUp.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		LeftAnalogUp = 13,
/// <summary>
/// LeftShoulder
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/LeftShoulder.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		LeftShoulder = 14,
/// <summary>
/// LeftStick
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/LeftStick.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		LeftStick = 15,
/// <summary>
/// LeftTrigger
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/LeftTrigger.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		LeftTrigger = 16,
/// <summary>
/// RightAnalogDown
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/RightAnalogDown.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		RightAnalogDown = 17,
/// <summary>
/// RightAnalogLeft
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/RightAnalogLeft.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		RightAnalogLeft = 18,
/// <summary>
/// RightAnalogRight
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/RightAnalogRight.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		RightAnalogRight = 19,
/// <summary>
/// RightAnalogUp
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/RightAnalogUp.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		RightAnalogUp = 20,
/// <summary>
/// RightShoulder
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/RightShoulder.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		RightShoulder = 21,
/// <summary>
/// RightStick
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/RightStick.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		RightStick = 22,
/// <summary>
/// RightTrigger
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton/RightTrigger.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		RightTrigger = 23,
}
	/// <summary>
	/// Player
	/// </summary>
	[CLSCompliant(true)]
	public enum Player
	{
/// <summary>
/// Player1
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Player/Player1.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Player1 = 1,
/// <summary>
/// Player2
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Player/Player2.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Player2 = 2,
/// <summary>
/// Player4
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Player/Player4.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Player4 = 4,
/// <summary>
/// Player3
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Player/Player3.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Player3 = 3,
}
	/// <summary>
	/// DisplayMode
	/// </summary>
	[CLSCompliant(true)]
	public enum DisplayMode
	{
/// <summary>
/// Windowed
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.DisplayMode/Windowed.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Windowed = 0,
/// <summary>
/// FullScreen
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.DisplayMode/FullScreen.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		FullScreen = 1,
}
	/// <summary>
	/// FlowRole
	/// </summary>
	[CLSCompliant(true)]
	public enum FlowRole
	{
/// <summary>
/// Start
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.FlowRole/Start.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Start = 0,
/// <summary>
/// GameOver
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.FlowRole/GameOver.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		GameOver = 1,
/// <summary>
/// Regular
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.FlowRole/Regular.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Regular = 2,
}
	/// <summary>
	/// MusicBehavior
	/// </summary>
	[CLSCompliant(true)]
	public enum MusicBehavior
	{
/// <summary>
/// KeepPlayingCurrent
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior/KeepPlayingCurrent.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		KeepPlayingCurrent = 0,
/// <summary>
/// StartNew
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior/StartNew.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		StartNew = 1,
/// <summary>
/// Stop
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior/Stop.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Stop = 2,
/// <summary>
/// Inherit
/// </summary>
[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior/Inherit.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		Inherit = 3,
}
}
