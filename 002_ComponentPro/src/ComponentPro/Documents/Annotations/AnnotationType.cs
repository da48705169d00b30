/*
 * Public enum of annotation kinds; Link, value 0, is its only member.
 */
namespace ComponentPro.Documents.Annotations {
    public enum AnnotationType : int {
        Link = 0,
    }
}
