/*
 * Holds a settable integer key paired with a settable string value.
 */
using System;

namespace SampleDocking {
    class KVItem {
        public int key {
            get;
            set;
        }
        public String value {
            get;
            set;
        }
    }
}
