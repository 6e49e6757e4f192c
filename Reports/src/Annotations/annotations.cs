/*
 * Enums for assertion conditions, implicit-use kinds and targets, and collection access; three are
 * bit flags with some members built from others.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Com.Torsatra.ServiceManager.Reports.Annotations
{
	public enum AssertionConditionType
	{
		IS_TRUE = 0,
		IS_FALSE = 1,
		IS_NULL = 2,
		IS_NOT_NULL = 3
	}

	[Flags]
	public enum ImplicitUseKindFlags
	{
		/// <summary>
		/// Default is 7, the first three bits; bit 8 stays out.
		/// </summary>
		Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
		Access = 1,
		Assign = 2,
		InstantiatedWithFixedConstructorSignature = 4,
		InstantiatedNoFixedConstructorSignature = 8,
	}

	[Flags]
	public enum ImplicitUseTargetFlags
	{
		Default = Itself,
		Itself = 1,
		Members = 2,
		WithMembers = Itself | Members
	}

	[Flags]
	public enum CollectionAccessType
	{
		None = 0,
		Read = 1,
		ModifyExistingContent = 2,
		/// <summary>
		/// UpdatedContent is 6, the modify bit plus bit 4.
		/// </summary>
		UpdatedContent = ModifyExistingContent | 4
	}
}
