/*
 * A behavior for a RichTextBox that declares an RTF file extension constant, a handler field for
 * document loading, and dependency property fields for terms info and a bindable document.
 */
using System.Windows.Interactivity;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Behaviours
{
    /// <summary>
    /// 텍스트박스 내부에 문자열을 RTF 형식으로 출력합니다.
    /// </summary>
    public class DocumentBehavior : Behavior<RichTextBox>
    {
        private const string RtfExtension = ".rtf";
        private EventHandler _documentLoaded;
        public static readonly DependencyProperty TermsInfoProperty;
        public static readonly DependencyProperty BindableDocumentProperty;
    }
}
