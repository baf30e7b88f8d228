/*
 * Exception that carries only a message and adds no data of its own.
 */
using System;

namespace VALRETEC {
    public class PdfNoBuildException : Exception {
        public PdfNoBuildException(string message) : base(message) {
        }
    }
}
