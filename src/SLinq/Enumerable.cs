using System;
using System.Collections;
using System.Collections.Generic;

namespace SLinq {
	//This expandable class adds even more rich the Linq API
	public static class Enumerable {
        /// <summary>
        /// Shared generator, not used by the method below.
        /// </summary>
        public static System.Random _rnd = new System.Random();

        /// <summary>
        /// Foreach is like select only it outputs nothing. It simply iterates over the collection.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="that"></param>
        /// <param name="action"></param>
        public static void Foreach<T>(this IEnumerable<T> that, Action<T> action)
        {
            // Runs at once, unlike Select which is deferred; a null sequence throws.
            foreach(var item in that)
                action(item);
        }
    }
}
