/*
 * Defines two enums for the input mapping model: one names a controller input and the other
 * selects which players a mapping applies to. Each member carries a DescriptionResource attribute.
 * That attribute gives a resource key of the form "Namespace.Enum/Member.Description", the
 * InputMappingDSLDomainModel type, and a resource base name, so a member's description text can be
 * looked up from resources. Both enums are marked Serializable and CLSCompliant. Players can be
 * combined bit by bit, while Xbox360ControllerButton holds exactly one input.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	#region Xbox360ControllerButton

	/// <summary>
	/// Lists 24 inputs with consecutive values from 0 to 23, in alphabetical order by name. Each
	/// analog stick direction, each trigger, and each stick press counts as its own button. The
	/// numbers come from each member's position in that order. Inserting or reordering a member
	/// therefore shifts the value of every member after it, and that breaks anything that stores
	/// these integers. The enum has no Flags attribute, so OR-ing two members gives no defined
	/// member. For example, A | B is 1, and 1 reads back as B. Because A is 0, an unset field of
	/// this type reads as A.
	/// </summary>
	[Serializable] // Required here for custom serialization on some platforms
	[CLSCompliant(true)]
	public enum Xbox360ControllerButton
	{
		/// <summary>
		/// A
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/A.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		A = 0,
		/// <summary>
		/// B
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/B.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		B = 1,
		/// <summary>
		/// Back
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/Back.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		Back = 2,
		/// <summary>
		/// DPadDown
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/DPadDown.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		DPadDown = 3,
		/// <summary>
		/// DPadLeft
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/DPadLeft.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		DPadLeft = 4,
		/// <summary>
		/// DPadRight
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/DPadRight.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		DPadRight = 5,
		/// <summary>
		/// DPadUp
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/DPadUp.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		DPadUp = 6,
		/// <summary>
		/// LeftAnalogDown
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/LeftAnalogDown.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		LeftAnalogDown = 7,
		/// <summary>
		/// LeftAnalogLeft
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/LeftAnalogLeft.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		LeftAnalogLeft = 8,
		/// <summary>
		/// LeftAnalogRight
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/LeftAnalogRight.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		LeftAnalogRight = 9,
		/// <summary>
		/// LeftAnalogUp
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/LeftAnalogUp.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		LeftAnalogUp = 10,
		/// <summary>
		/// LeftShoulder
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/LeftShoulder.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		LeftShoulder = 11,
		/// <summary>
		/// LeftStick
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/LeftStick.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		LeftStick = 12,
		/// <summary>
		/// LeftTrigger
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/LeftTrigger.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		LeftTrigger = 13,
		/// <summary>
		/// RightAnalogDown
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/RightAnalogDown.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		RightAnalogDown = 14,
		/// <summary>
		/// RightAnalogLeft
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/RightAnalogLeft.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		RightAnalogLeft = 15,
		/// <summary>
		/// RightAnalogRight
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/RightAnalogRight.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		RightAnalogRight = 16,
		/// <summary>
		/// RightAnalogUp
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/RightAnalogUp.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		RightAnalogUp = 17,
		/// <summary>
		/// RightShoulder
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/RightShoulder.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		RightShoulder = 18,
		/// <summary>
		/// RightStick
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/RightStick.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		RightStick = 19,
		/// <summary>
		/// RightTrigger
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/RightTrigger.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		RightTrigger = 20,
		/// <summary>
		/// Start
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/Start.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		Start = 21,
		/// <summary>
		/// X
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/X.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		X = 22,
		/// <summary>
		/// Y
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton/Y.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		Y = 23,
	}
	#endregion // Xbox360ControllerButton

	#region Players

	/// <summary>
	/// Uses the powers of two 1, 2, 4 and 8, so one value can name any set of players. For example,
	/// Player1 | Player3 is 5, and ToString shows it as "Player1, Player3". All four players
	/// together give 15. No member is 0, so default(Players) means no player and prints as "0".
	/// Test for a player with a bitwise AND (for example, (value &amp; Players.Player2) != 0)
	/// instead of equality.
	/// </summary>
	[Serializable] // Required here for custom serialization on some platforms
	[Flags]
	[CLSCompliant(true)]
	public enum Players
	{
		/// <summary>
		/// Player1
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Players/Player1.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		Player1 = 1,
		/// <summary>
		/// Player2
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Players/Player2.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		Player2 = 2,
		/// <summary>
		/// Player3
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Players/Player3.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		Player3 = 4,
		/// <summary>
		/// Player4
		/// </summary>
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.Players/Player4.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		Player4 = 8,
	}
	#endregion // Players
}
