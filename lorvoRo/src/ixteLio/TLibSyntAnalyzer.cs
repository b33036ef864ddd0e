/*
 * Lets a syntax analyzer belong to a TSyntaxManager by keeping it in that manager's FList, in step
 * with its parent link. SetParentComponent moves the analyzer between lists, Dispose detaches it,
 * and GetParentComponent and HasParent report the link. LoadFromStream shows load errors in a
 * message box instead of passing them on, and the nested factory creates instances of this class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Borland.Delphi;
namespace ixteLio
{
	using System.ComponentModel;
	using System.IO;
	using System.Runtime.Versioning;
	using Borland.Vcl;
	using Borland.Vcl.Classes;
	using System.Runtime.InteropServices;
	
	[Borland.Delphi.TUnitName("ixteLio")]
	public partial class TLibSyntAnalyzer : TSyntAnalyzer
	{
		/// <summary>
		/// Does nothing when Value is already the parent. Otherwise the analyzer leaves the old
		/// manager's list and joins Value's only when Value is a TSyntaxManager; any other
		/// component, or null, leaves it without a parent.
		/// </summary>
		public override void SetParentComponent(Component Value) 
        {
            if (!object.Equals(this.FParent, Value))
            {
                if (this.FParent != null)
                    this.FParent.FList.Remove(this);
                if ((Value != null) && (Value is TSyntaxManager))
                {
                    this.FParent = (Value as TSyntaxManager);
                    this.FParent.FList.Add(this);
                }
                else
                    this.FParent = null;
            }
        }

        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                // Leaves the parent's list before base disposal, so the manager stops listing this
                // analyzer.
                if (this.FParent != null)
                {
                    this.FParent.FList.Remove(this);
                    this.FParent = null;
                }
                base.Dispose();
                this.Disposed_ = true;
            }
        }
		
		/// <summary>
		/// Any exception from base loading is caught, shown with the lexer name and message, and
		/// not rethrown, so the caller sees a normal return.
		/// </summary>
		public override void LoadFromStream([In]TStream Stream)
		{
			try
			{
				base.LoadFromStream(Stream);
			}
			catch (System.Exception ex)
			{
				Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = ex;
				Borland.Vcl.Windows.Unit.MessageBox(0u, "Error occurs during loading lexer \"" + this.LexerName + "\". Error:\r\n" + ex.Message, "Lexer loading error", 16u);
				Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = null;
			}
		}
		public override Component GetParentComponent() 
        {
            return this.FParent;
        }
		
		public override bool HasParent()
		{
			return true;
		}
		
		static TLibSyntAnalyzer()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public TLibSyntAnalyzer()
		{
		}
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class LibSyntAnalyzerFactory : TSyntAnalyzer.SyntAnalyzerFactory
		{
			public LibSyntAnalyzerFactory()
			{
				this.FInstanceTypeHandle = typeof(TLibSyntAnalyzer).TypeHandle;
				// Links this factory to the base analyzer factory as its parent class reference.
				this.FClassParent = TSyntAnalyzer.SyntAnalyzerFactory.Instance;
			}
			
			static LibSyntAnalyzerFactory()
			{
				Instance = new TLibSyntAnalyzer.LibSyntAnalyzerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TLibSyntAnalyzer).TypeHandle);
			}
			
			public override object CreateInstance(Component AOwner)
			{
				return new TLibSyntAnalyzer(AOwner);
			}
			
			public override object CreateInstance()
			{
				return new TLibSyntAnalyzer();
			}
		}
	}
}
