// Stand-in for Borland's VCL for .NET: the routines and small types of Borland.Vcl.Classes (class
// registration, resource streams, shift states, short cuts), headless and written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
  public delegate void TGetStrProc(string S);
  public delegate void TReaderError(TReader Reader, string Message, ref bool Handled);
  public delegate void TFindMethodEvent(TReader Reader, string MethodName, ref MemberInfo Address, ref bool Error);

  /// <summary>The keyboard and mouse state of an input event.</summary>
  [Flags]
  public enum TShiftState : byte
  {
    ssShift = 0x01, ssAlt = 0x02, ssCtrl = 0x04, ssLeft = 0x08, ssRight = 0x10, ssMiddle = 0x20, ssDouble = 0x40
  }

  /// <summary>A key with its modifiers (Shift 0x2000, Ctrl 0x4000, Alt 0x8000) as one number.</summary>
  public enum TShortCut : ushort { }

  public enum TAlignment { taLeftJustify, taRightJustify, taCenter }
  public enum TLeftRight { taLeftJustify, taRightJustify }
  public enum TBiDiMode { bdLeftToRight, bdRightToLeft, bdRightToLeftNoAlign, bdRightToLeftReadingOnly }

  public partial class EInvalidOperation : Exception { public EInvalidOperation(string Msg) : base(Msg) { } }
  public partial class EResNotFound : Exception { public EResNotFound(string Msg) : base(Msg) { } }
  public partial class EClassNotFound : EFilerError { public EClassNotFound(string Msg) : base(Msg) { } }
  public partial class EFilerError : EStreamError { public EFilerError(string Msg) : base(Msg) { } }
  public partial class EInvalidImage : EFilerError { public EInvalidImage(string Msg) : base(Msg) { } }
  public partial class EParserError : Exception { public EParserError(string Msg) : base(Msg) { } }

  /// <summary>The site a component is given by its container.</summary>
  public partial class TComponentSite : ISite
  {
    public TComponentSite(IComponent AComponent, IContainer AContainer, string AName)
    {
      Component = AComponent; Container = AContainer; Name = AName;
    }
    public IComponent Component { get; }
    public IContainer Container { get; }
    public bool DesignMode { get; set; }
    public string Name { get; set; }
    public object GetService(Type serviceType) => null;
  }

  /// <summary>Tells which resource constructor is meant; carries nothing.</summary>
  public partial struct __n347171706e97699c7e9fe896 { }

  /// <summary>A read-only stream over a resource embedded in a loaded assembly.</summary>
  public partial class TResourceStream : TCLRStreamWrapper
  {
    public TResourceStream(int Instance, string ResName, string ResType) : base(Find(ResName, ResType)) { }
    public TResourceStream(int Instance, int ResID, string ResType, __n347171706e97699c7e9fe896 Tag) : base(Find("#" + ResID, ResType)) { }

    /// <summary>The resource whose manifest name is ResName, ends with "." + ResName, or is ResName with an extension.</summary>
    static Stream Find(string ResName, string ResType)
    {
      foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
      {
        if (a.IsDynamic) continue;
        string[] names;
        try { names = a.GetManifestResourceNames(); } catch (Exception) { continue; }
        foreach (string n in names)
        {
          string bare = Path.GetFileNameWithoutExtension(n);
          if (string.Equals(n, ResName, StringComparison.OrdinalIgnoreCase)
            || n.EndsWith("." + ResName, StringComparison.OrdinalIgnoreCase)
            || string.Equals(bare, ResName, StringComparison.OrdinalIgnoreCase)
            || bare.EndsWith("." + ResName, StringComparison.OrdinalIgnoreCase))
          {
            Stream s = a.GetManifestResourceStream(n);
            MemoryStream m = new MemoryStream();
            s.CopyTo(m);
            m.Position = 0;
            return m;
          }
        }
      }
      throw new EResNotFound("Resource " + ResName + " not found");
    }

    public override int Write(byte[] Buffer, int Offset, int Count) => throw new EStreamError("Can't write to a read-only resource stream");
  }

  /// <summary>The routines of the Classes unit.</summary>
  public partial class Unit
  {
    static readonly Dictionary<string, ClassReference> FClasses = new Dictionary<string, ClassReference>(StringComparer.OrdinalIgnoreCase);
    static readonly Dictionary<string, List<ClassReference>> FPages = new Dictionary<string, List<ClassReference>>();

    /// <summary>Makes a class known to the streaming system by its name.</summary>
    public static void RegisterClass(ClassReference AClass)
    {
      if (AClass == null) return;
      lock (FClasses) FClasses[AClass.InstanceType.Name] = AClass;
    }
    public static void RegisterClasses(ClassReference[] AClasses)
    {
      foreach (ClassReference c in AClasses) RegisterClass(c);
    }

    /// <summary>A registered class, or a component or persistent class of that name in the loaded assemblies.</summary>
    public static ClassReference GetClass(string AClassName)
    {
      if (string.IsNullOrEmpty(AClassName)) return null;
      lock (FClasses)
        if (FClasses.TryGetValue(AClassName, out ClassReference r)) return r;
      Type t = FindType(AClassName);
      return t == null ? null : ClassReference.Of(t);
    }

    static readonly Dictionary<string, Type> FTypeCache = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

    internal static Type FindType(string AClassName)
    {
      lock (FTypeCache)
      {
        if (FTypeCache.TryGetValue(AClassName, out Type c)) return c;
        Type found = null;
        foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
        {
          if (a.IsDynamic) continue;
          Type[] types;
          try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
          foreach (Type t in types)
          {
            if (t == null || !string.Equals(t.Name, AClassName, StringComparison.OrdinalIgnoreCase) || t.IsAbstract) continue;
            if (typeof(Component).IsAssignableFrom(t) || typeof(MarshalByRefObject).IsAssignableFrom(t)) { found = t; break; }
          }
          if (found != null) break;
        }
        if (found != null) FTypeCache[AClassName] = found;
        return found;
      }
    }

    /// <summary>Puts component classes on a palette page; they are registered for streaming too.</summary>
    public static void RegisterComponents(string Page, ClassReference[] ComponentClasses)
    {
      lock (FPages)
      {
        if (!FPages.TryGetValue(Page ?? "", out List<ClassReference> l)) FPages[Page ?? ""] = l = new List<ClassReference>();
        foreach (ClassReference c in ComponentClasses)
          if (c != null) { l.Add(c); RegisterClass(c); }
      }
    }
    /// <summary>Component classes that are created only in code: registered for streaming, no palette page.</summary>
    public static void RegisterNoIcon(ClassReference[] ComponentClasses) => RegisterClasses(ComponentClasses);

    /// <summary>The classes put on the palette, by page.</summary>
    public static IDictionary<string, List<ClassReference>> RegisteredComponents
    {
      get { lock (FPages) return new Dictionary<string, List<ClassReference>>(FPages); }
    }
  }
}
