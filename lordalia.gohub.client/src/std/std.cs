/*
 * Declares six native record structs, NativeRecordA through NativeRecordF. The only member of each
 * is an AssignFrom that forwards target and source pointers to a matching assignment routine on
 * Module1. No data fields are declared here, so copying between records depends entirely on those
 * routines.
 */
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using Microsoft.VisualC;
using Microsoft.Win32;

namespace std
{
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct NativeRecordA
	{
		/// <summary>
		/// Unlike the other five, this forwards to AssignAwValue rather than to a routine named
		/// after its struct.
		/// </summary>
		[SpecialName]
		public unsafe static void AssignFrom(NativeRecordA* target, NativeRecordA* source)
		{
			Module1.AssignAwValue(target, source);
		}
	}

	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct NativeRecordB
	{
		[SpecialName]
		public unsafe static void AssignFrom(NativeRecordB* target, NativeRecordB* source)
		{
			Module1.AssignNativeRecordB(target, source);
		}
	}

	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct NativeRecordC
	{
		[SpecialName]
		public unsafe static void AssignFrom(NativeRecordC* target, NativeRecordC* source)
		{
			Module1.AssignNativeRecordC(target, source);
		}
	}

	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct NativeRecordD
	{
		[SpecialName]
		public unsafe static void AssignFrom(NativeRecordD* target, NativeRecordD* source)
		{
			Module1.AssignNativeRecordD(target, source);
		}
	}

	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct NativeRecordE
	{
		[SpecialName]
		public unsafe static void AssignFrom(NativeRecordE* target, NativeRecordE* source)
		{
			Module1.AssignNativeRecordE(target, source);
		}
	}

	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct NativeRecordF
	{
		[SpecialName]
		public unsafe static void AssignFrom(NativeRecordF* target, NativeRecordF* source)
		{
			// Argument order is target then source, as in each sibling.
			Module1.AssignNativeRecordF(target, source);
		}
	}
}
