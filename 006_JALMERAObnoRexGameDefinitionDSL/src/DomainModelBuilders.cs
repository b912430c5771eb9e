using System;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	#region Global connection builders

	#region TransitionBuilder

	/// <summary>
	/// Connection builder for connecting between shapes that accept <see cref="Screen"/>.
	/// </summary>
	public static class TransitionBuilder
	{
		/// <summary>
		/// Gets if a given model element can act as the source for a new connection.
		/// For more advanced connection behavior, callers can use the GetCustomConnectionSourceType() method
		/// on the diagram class for this DSL and use the overloads that take ConnectionBuilder,
		///	ConnectionSourceType, and CustomConnectionSourceType parameters.
		///	If the connection is part of a toolbox action and is not
		///	currently enabled based on the current location of the
		/// cursor, callers can call the overloads that take
		/// a source and target parameter instead.
		////// </summary>
		/// <param name="candidate">The model element being checked for connection possibility</param>
		/// <returns>True if a connection is possible, false if not.</returns>
		public static bool CanAcceptSource( ModelElement candidate)
		{
			if (candidate == null) return false;
			if(candidate is JALMERA.ObnoRex.GameDefinitionDSL.Screen)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Gets if a given model element can act as the target for a new connection.
		/// For more advanced connection behavior, callers can use the GetCustomConnectionTargetType() method
		/// on the diagram class for this DSL and use the overloads that take ConnectionBuilder,
		///	ConnectionTargetType, and CustomConnectionTargetType parameters.
		///	If the connection is part of a toolbox action and is not
		///	currently enabled based on the current location of the
		/// cursor, callers can call the overloads that take
		/// a source and target parameter instead.
		/// <param name="candidate">The model element being checked for connection possibility</param>
		/// <returns>True if a connection is possible, false if not.</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null) return false;
			if(candidate is JALMERA.ObnoRex.GameDefinitionDSL.Screen)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Gets if a given source and target combination are acceptable for a new connection
		/// on this route. For more advanced connection behavior, callers can use the
		/// GetCustomConnectionTargetType() and/or GetCustomConnectionSourceType() methods
		/// on the diagram class for this DSL and use the overloads that take ConnectionBuilder,
		///	ConnectionSourceType, CustomConnectionSourceType, ConnectionTargetType, and
		/// CustomConnectionTargetType parameters.
		///	If the connection is part of a toolbox action and is not
		///	currently enabled based on the current location of the
		/// cursor, callers can call the overloads that take
		/// a source and target parameter instead.
		/// </summary>
		/// <param name="candidateSource">The source model element being checked for connection possibility</param>
		/// <param name="candidateTarget">The target model element being checked for connection possibility</param>
		/// <returns>True if a connection is possible, false if not.</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// With no source, a non-null target is a caller error and throws, while both null
			// simply means nothing can be connected.
			if(candidateSource == null)
			{
				if(candidateTarget != null) 
				{
					throw new ArgumentNullException("candidateSource");
				}
				return false;
			}
			bool retVal = CanAcceptSource(candidateSource);
			// With no target yet this answers only whether the source can start a connection, as
			// used while hovering before a target is chosen.
			if(!retVal || candidateTarget == null) return retVal;
			if(candidateSource is JALMERA.ObnoRex.GameDefinitionDSL.Screen)
			{
				if (candidateTarget is JALMERA.ObnoRex.GameDefinitionDSL.Screen)
				{
					JALMERA.ObnoRex.GameDefinitionDSL.Screen source = (JALMERA.ObnoRex.GameDefinitionDSL.Screen)candidateSource;
					JALMERA.ObnoRex.GameDefinitionDSL.Screen target = (JALMERA.ObnoRex.GameDefinitionDSL.Screen)candidateTarget;	
					// Rejects a second transition in the same direction between the same two
					// screens; the reverse direction is a different link and is still allowed, and
					// a screen may link to itself.
					if(target == null || source == null || JALMERA.ObnoRex.GameDefinitionDSL.Transition.GetLinks(source, target).Count > 0)
					return false;
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Create a new <see cref="Transition"/>
		/// </summary>
		/// <param name="source">The source model element</param>
		/// <param name="target">The target model element</param>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if( source == null )
			{
				throw new ArgumentNullException("source");
			}
			if( target == null )
			{
				throw new ArgumentNullException("target");
			}
			if(CanAcceptSourceAndTarget(source, target))
			{
				if(source is JALMERA.ObnoRex.GameDefinitionDSL.Screen)
				{
					if (target is JALMERA.ObnoRex.GameDefinitionDSL.Screen)
					{
						JALMERA.ObnoRex.GameDefinitionDSL.Screen screenSource = (JALMERA.ObnoRex.GameDefinitionDSL.Screen)source;
						JALMERA.ObnoRex.GameDefinitionDSL.Screen screenTarget = (JALMERA.ObnoRex.GameDefinitionDSL.Screen)target;
						ElementLink retVal = new JALMERA.ObnoRex.GameDefinitionDSL.Transition(screenSource, screenTarget);
						if ( DomainClassInfo.HasNameProperty(retVal))
						{
							// Gives the new link a name not already in use, only when its class
							// declares a name property.
							DomainClassInfo.SetUniqueName(retVal);
						}
						return retVal;
					}
				}
			}
			// Reached only if the acceptance check refused the pair, for example a duplicate link,
			// so callers must check CanAcceptSourceAndTarget first to avoid this exception.
			System.Diagnostics.Debug.Fail("Having agreed that the connection can be accepted we should never fail to make one.");
			throw new System.InvalidOperationException();
		}
	}
	#endregion // TransitionBuilder

	#region InheritanceBuilder

	/// <summary>
	/// Connection builder for connecting between shapes that accept <see cref="Screen"/>.
	/// </summary>
	public static class InheritanceBuilder
	{
		/// <summary>
		/// Gets if a given model element can act as the source for a new connection.
		/// For more advanced connection behavior, callers can use the GetCustomConnectionSourceType() method
		/// on the diagram class for this DSL and use the overloads that take ConnectionBuilder,
		///	ConnectionSourceType, and CustomConnectionSourceType parameters.
		///	If the connection is part of a toolbox action and is not
		///	currently enabled based on the current location of the
		/// cursor, callers can call the overloads that take
		/// a source and target parameter instead.
		////// </summary>
		/// <param name="candidate">The model element being checked for connection possibility</param>
		/// <returns>True if a connection is possible, false if not.</returns>
		public static bool CanAcceptSource( ModelElement candidate)
		{
			if (candidate == null) return false;
			if(candidate is JALMERA.ObnoRex.GameDefinitionDSL.Screen)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Gets if a given model element can act as the target for a new connection.
		/// For more advanced connection behavior, callers can use the GetCustomConnectionTargetType() method
		/// on the diagram class for this DSL and use the overloads that take ConnectionBuilder,
		///	ConnectionTargetType, and CustomConnectionTargetType parameters.
		///	If the connection is part of a toolbox action and is not
		///	currently enabled based on the current location of the
		/// cursor, callers can call the overloads that take
		/// a source and target parameter instead.
		/// <param name="candidate">The model element being checked for connection possibility</param>
		/// <returns>True if a connection is possible, false if not.</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null) return false;
			if(candidate is JALMERA.ObnoRex.GameDefinitionDSL.Screen)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Gets if a given source and target combination are acceptable for a new connection
		/// on this route. For more advanced connection behavior, callers can use the
		/// GetCustomConnectionTargetType() and/or GetCustomConnectionSourceType() methods
		/// on the diagram class for this DSL and use the overloads that take ConnectionBuilder,
		///	ConnectionSourceType, CustomConnectionSourceType, ConnectionTargetType, and
		/// CustomConnectionTargetType parameters.
		///	If the connection is part of a toolbox action and is not
		///	currently enabled based on the current location of the
		/// cursor, callers can call the overloads that take
		/// a source and target parameter instead.
		/// </summary>
		/// <param name="candidateSource">The source model element being checked for connection possibility</param>
		/// <param name="candidateTarget">The target model element being checked for connection possibility</param>
		/// <returns>True if a connection is possible, false if not.</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if(candidateSource == null)
			{
				if(candidateTarget != null) 
				{
					throw new ArgumentNullException("candidateSource");
				}
				return false;
			}
			bool retVal = CanAcceptSource(candidateSource);
			if(!retVal || candidateTarget == null) return retVal;
			if(candidateSource is JALMERA.ObnoRex.GameDefinitionDSL.Screen)
			{
				if (candidateTarget is JALMERA.ObnoRex.GameDefinitionDSL.Screen)
				{
					JALMERA.ObnoRex.GameDefinitionDSL.Screen source = (JALMERA.ObnoRex.GameDefinitionDSL.Screen)candidateSource;
					JALMERA.ObnoRex.GameDefinitionDSL.Screen target = (JALMERA.ObnoRex.GameDefinitionDSL.Screen)candidateTarget;	
					// A screen may have only one base: once it already inherits from any screen,
					// no further inheritance link can start from it.
					if(source == null || JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.GetLinkToBase(source) != null)
					return false;
					// Also rejects repeating the exact same source and target pair, which the
					// single-base check above already covers for the source.
					if(target == null || source == null || JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.GetLinks(source, target).Count > 0)
					return false;
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Create a new <see cref="Inheritance"/>
		/// </summary>
		/// <param name="source">The source model element</param>
		/// <param name="target">The target model element</param>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if( source == null )
			{
				throw new ArgumentNullException("source");
			}
			if( target == null )
			{
				throw new ArgumentNullException("target");
			}
			if(CanAcceptSourceAndTarget(source, target))
			{
				if(source is JALMERA.ObnoRex.GameDefinitionDSL.Screen)
				{
					if (target is JALMERA.ObnoRex.GameDefinitionDSL.Screen)
					{
						JALMERA.ObnoRex.GameDefinitionDSL.Screen screenSource = (JALMERA.ObnoRex.GameDefinitionDSL.Screen)source;
						JALMERA.ObnoRex.GameDefinitionDSL.Screen screenTarget = (JALMERA.ObnoRex.GameDefinitionDSL.Screen)target;
						ElementLink retVal = new JALMERA.ObnoRex.GameDefinitionDSL.Inheritance(screenSource, screenTarget);
						if ( DomainClassInfo.HasNameProperty(retVal))
						{
							DomainClassInfo.SetUniqueName(retVal);
						}
						return retVal;
					}
				}
			}
			// Reached when the pair was refused, such as a screen that already has a base, so
			// callers must test acceptance before connecting.
			System.Diagnostics.Debug.Fail("Having agreed that the connection can be accepted we should never fail to make one.");
			throw new System.InvalidOperationException();
		}
	}
	#endregion // InheritanceBuilder
	#endregion // Global connection builders
}
