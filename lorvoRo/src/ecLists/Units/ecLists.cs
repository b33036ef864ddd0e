/*
 * Runs a binary search over a TList using a comparison routine the caller passes in. Two
 * comparisons are supplied: one matches an item key, and one finds a range whose half-open span
 * holds a position. The static constructor makes the System, Classes and Contnrs initializers run
 * first.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
namespace ecLists.Units
{
    public sealed class ecLists
    {
        /// <summary>
        /// Returns true with the match index when CompProc yields 0. Otherwise it returns false,
        /// with Index set to the last item comparing below Key, or -1 if there is none. The list
        /// must run from negative to positive results. Example: keys 10, 20, 30, ItemCmp and Key
        /// 25: L ends at 2, item 2 compares as +5, so Index becomes 1.
        /// </summary>
        public static bool QuickSearch([System.Runtime.InteropServices.In]TList List, TCompareProc CompProc, int Key, ref int Index)
        {
            bool result = default(bool);
            int L = 0;
            int H = 0;
            int I = 0;
            int C = 0;
            // An empty list returns false with Index -1.
            if (List.Count == 0)
            {
                Index = -1;
            }
            else
            {
                L = 0;
                H = List.Count - 1;
                if (L <= H)
                {
                    do
                    {
                        // The unsigned shift keeps the midpoint non-negative even if L + H
                        // overflows int.
                        I = (int)((uint)(L + H) >> 1);
                        C = CompProc.Invoke(List, I, Key);
                        if (C < 0)
                        {
                            L = I + 1;
                        }
                        else
                        {
                            if (C == 0)
                            {
                                result = true;
                                Index = I;
                                return result;
                            }
                            H = I - 1;
                        }
                    } while (L <= H);
                }
                Index = L;
                // L equals Count when every item compares below Key, so Index is pulled back to
                // the last item.
                if (Index >= List.Count)
                {
                    Index = List.Count - 1;
                }
                if (((Index >= 0) && (CompProc.Invoke(List, Index, Key) > 0)))
                {
                    Index--;
                }
            }
            
            return result;
        }
        
        /// <summary>
        /// A range 5 to 10 with Key 10 gives -1, because the end position is exclusive.
        /// </summary>
        internal static int RangeCmp([System.Runtime.InteropServices.In]TList List, int Index, int Key)
        {
            int result = 0;
            TRange R = (List[Index] as TRange);
            if (R.FStartPos > Key)
            {
                result = 1;
            }
            else if ((R.FStartPos <= Key) && (R.FEndPos > Key))
            {
                result = 0;
            }
            else
            {
                result = -1;
            }
            
            return result;
        }
        
        internal static int ItemCmp([System.Runtime.InteropServices.In]TList List, int Index, int Key)
        {
            // The sign of the key difference gives the order: key 20 against Key 25 gives -5.
            int result = (((List[Index] as TSortedItem).GetKey()) - Key);
            return result;
        }
        
        public static void InitializeEcListsUnit()
        {
        }
        
        static ecLists()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
            InitializeEcListsUnit();
        }
    }
}
