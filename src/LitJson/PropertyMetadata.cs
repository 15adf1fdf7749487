/*
 * Pairs a reflected member with its type and whether it is a field.
 */
using System.Reflection;
using System;

namespace LitJson {


    internal struct PropertyMetadata {


	public MemberInfo Info;
	public bool       IsField;
	public Type       Type;
    }
}
