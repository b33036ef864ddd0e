/*
 * Binary search over a sorted TList through a compare callback, plus two such callbacks.
 * QuickSearch relies on CompProc returning negative when the item at Index sorts before Key, zero
 * on a hit and positive after. RangeCmp reads items as TRange and ItemCmp as TSortedItem.
 */
using System;
using System.Collections.Generic;

namespace ecLists
{
    /*
    These are our own list functions:
    QuickSearch: fast sorted list search;
    RangeCmp, ItemCmp: compare function for different lists.
    */

    public class Unit
    {
        /// <summary>
        /// On a hit, returns true with Index on that item. Otherwise Index ends on the last item
        /// that sorts before Key, or -1 if there is none or the list is empty. Example with keys
        /// 10, 20, 30 and Key 25: L reaches 2, that item compares positive, so Index becomes 1.
        /// </summary>
        public static bool QuickSearch(Borland.Vcl.Classes.TList List, TCompareProc CompProc, int Key, ref int Index)
        {
            int L, H, I, C;
            bool k_result;

            k_result = false;
            if (List.Count == 0) 
            
                Index = -1;
            else
            {
                L = 0;
                H = List.Count - 1;
                if (L <= H) do
                {
                    I = (L + H) >>> 1;
                    C = CompProc(List, I, Key);
                    if (C < 0) 
                        L = I + 1;
                    else
                    {
                        if (C == 0)
                        {
                            k_result = true;
                            Index = I;
                            return k_result;
                        }
                        H = I - 1;
                    }
                } while (L <= H);
                Index = L;
                if (Index >= List.Count) 
                    Index = List.Count - 1;
                if (Index >= 0)
                {
                    if (CompProc(List, Index, Key) > 0) 
                        Index = Index - 1;
                }
            }
            return k_result;
        }

        internal static int RangeCmp(Borland.Vcl.Classes.TList List, int Index, int Key)
        {
            TRange P;

            P = List[Index] as TRange;
            // Zero when FStartPos <= Key < FEndPos; an FEndPos equal to Key places the range
            // before Key.
            if (P.FStartPos > Key)
                return 1;
            else if ((P.FStartPos <= Key) && (P.FEndPos > Key)) 
                return 0;
            else 
                return -1;
        }

        internal static int ItemCmp(Borland.Vcl.Classes.TList List, int Index, int Key) 
            => (List[Index] as ecLists.TSortedItem).GetKey() - Key;
    }
}
