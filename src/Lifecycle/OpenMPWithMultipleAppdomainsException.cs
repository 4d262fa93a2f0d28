/*
 * An exception type with no state of its own; the protected constructor lets it be deserialized,
 * as its Serializable attribute requires.
 */
using System;
using System.Runtime.Serialization;

namespace Lifecycle
{
	[Serializable]
	internal class OpenMPWithMultipleAppdomainsException : System.Exception
	{
		protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public OpenMPWithMultipleAppdomainsException()
		{
		}
	}
}
