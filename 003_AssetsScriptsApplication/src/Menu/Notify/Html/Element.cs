/*
 * Parses a restricted HTML-like notice string into a tree of Element values using regular
 * expressions. ParseDoc cuts the document into top-level p, img, table and a pieces plus the plain
 * text between them. ParseElement turns each piece into an Element, reading style into an Attr and
 * recursing for tables, rows and links. Pieces that fail to parse are logged and dropped. A link's
 * Click forwards the element to clickObserver when one is set.
 */
using System.IO;
using System.Text.RegularExpressions;
using UniRx;
using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.Application.Menu.Notify.Html {
    public class Element
    {
        /// <summary>
        /// The whole pattern is captured, so Split keeps each matched tag piece in its output
        /// alongside the text around it.
        /// </summary>
        private static readonly Regex regexDoc = new Regex("(<p.*?<\\/p>)|(<img.*?\\/>)|(<table.*?<\\/table>)|(<a.*?<\\/a>)", RegexOptions.Singleline);
        private static readonly Regex regexMatchStyle = new Regex("style=\"(.*?)\"");
        private static readonly Regex regexMatchAnchor = new Regex("<a.*?>(.*?)<\\/a>", RegexOptions.Singleline);
        /// <summary>
        /// Per-type pattern whose group 1 holds the element's content: the inner text for p and td,
        /// the src value for img, the href for a, and each row or cell for table and tr.
        /// </summary>
        private static readonly Dictionary<Type, Regex> regexMatchDict = new Dictionary<Type, Regex> {
            {Type.P, new Regex("<p.*?>(.*?)<\\/p>", RegexOptions.Singleline)},
            {Type.Image, new Regex("src=\"(.*?)\"")},
            {Type.Table, new Regex("(<tr.*?<\\/tr>)", RegexOptions.Singleline)},
            {Type.Tr, new Regex("(<td.*?<\\/td>)", RegexOptions.Singleline)},
            {Type.Td, new Regex("<td.*?>(.*?)<\\/td>", RegexOptions.Singleline)},
            {Type.A, new Regex("<a.*?href=\"(.*?)\".*?>")}
        };

        public enum Type {
            Plain,
            P,
            Image,
            Table,
            Tr,
            Td,
            A
        }

        public readonly Type type;
        /// <summary>
        /// Holds the inner text, image source or link target, depending on type; it is empty for
        /// table and tr.
        /// </summary>
        public readonly string text;
        public readonly Attr attr;
        /// <summary>
        /// Null for elements built without children; the four-argument constructor copies the given
        /// list.
        /// </summary>
        public readonly List<Element> children;
        public System.IObserver<Element> clickObserver;

        public Element(Type type, string text, Attr attr) {
            this.type = type;
            this.text = text;
            this.attr = attr;
        }

        public Element(Type type, string text, Attr attr, List<Element> children) : this(type, text, attr) {
            this.children = new List<Element>(children);
        }

        public static List<Element> ParseDoc(string doc) {
            var list = new List<Element>();
            var split = regexDoc.Split(doc);
            // Empty and whitespace-only pieces are skipped, and text not starting with a known tag
            // becomes a Plain element. Example: "Hi <p>x</p>" gives a Plain "Hi" and a P "x".
            foreach (var s in split) {
                var elm = s.Trim();
                if (string.IsNullOrEmpty(elm)) {
                    continue;
                }

                Element element = null;
                if (elm.StartsWith("<p")) {
                    element = ParseElement(Type.P, elm);
                } else if (elm.StartsWith("<img")) {
                    element = ParseElement(Type.Image, elm);
                } else if (elm.StartsWith("<table")) {
                    element = ParseElement(Type.Table, elm);
                } else if (elm.StartsWith("<a")) {
                    element = ParseElement(Type.A, elm);
                } else {
                    element = ParseElement(Type.Plain, elm);
                }

                if (element != null) {
                    list.Add(element);
                }
            }

            return list;
        }

        public static Element ParseElement(Type type, string elm) {
            if (string.IsNullOrEmpty(elm)) {
                return null;
            }

            var attr = Attr.Default;
            if (type == Type.Plain) {
                return new Element(type, elm, attr);
            }

            // Only the first line is searched for style, and the first style attribute on that
            // line wins.
            using (var reader = new StringReader(elm)) {
                if (reader.Peek() > -1) {
                    var line = reader.ReadLine();
                    var match = regexMatchStyle.Match(line);
                    if (match.Success) {
                        attr = Attr.Parse(match.Groups[1].Value);
                    }
                }
            }

            switch (type) {
                case Type.P:
                case Type.Image:
                case Type.Td: {
                    var match = regexMatchDict[type].Match(elm);
                    if (match.Success) {
                        return new Element(type, match.Groups[1].Value, attr);
                    }
                    break;
                }
                case Type.Table:
                case Type.Tr: {
                    var childrenType = type == Type.Table ? Type.Tr : Type.Td;
                    var children = new List<Element>();
                    var matches = regexMatchDict[type].Matches(elm);
                    var flag = false;
                    // A single child that fails to parse makes the whole table or row invalid. A
                    // table with no rows still yields an element with an empty child list.
                    for (var i = 0; i < matches.Count; ++i) {
                        if (matches[i].Success) {
                            var child = ParseElement(childrenType, matches[i].Groups[1].Value);
                            if (child != null) {
                                children.Add(child);
                                continue;
                            }
                        }

                        flag = true;
                        break;
                    }

                    if (!flag) {
                        return new Element(type, string.Empty, attr, children);
                    }
                    break;
                }
                case Type.A: {
                    var text = regexMatchDict[Type.A].Match(elm);
                    var anchor = regexMatchAnchor.Match(elm);
                    if (text.Success && anchor.Success) {
                        // Link content is parsed as a document, so an anchor needs at least one
                        // child element. Its text holds the quoted href value.
                        var children = ParseDoc(anchor.Groups[1].Value);
                        if (children.Count <= 0) {
                            break;
                        }

                        return new Element(type, text.Groups[1].Value , attr, children);
                    }
                    break;
                }
            }

            // Reached for any piece whose content pattern does not match, for example an img
            // without a quoted src.
            Debug.LogErrorFormat("invalid element. type:{0}, elm:{1}", type, elm);
            return null;
        }

        public void Click() {
            if (clickObserver != null) {
                clickObserver.OnNext(this);
            }
        }
    }
}
