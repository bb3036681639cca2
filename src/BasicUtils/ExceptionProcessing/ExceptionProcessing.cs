using System;
using System.Collections.Generic;

namespace BasicUtils.ExceptionProcessing {
    public static class ExceptionProcessing {
        /// <summary>poruka izuzetka i svih unutrasnjih izuzetaka, svaka u svom redu</summary>
        public static string ExtractMessage(Exception e) {
            var poruke = new List<string>();
            for (Exception ex = e; ex != null; ex = ex.InnerException) {
                poruke.Add(ex.Message);
            }
            return string.Join("\n\r", poruke);
        }
    }
}
