/*
 * Lists a solid fill and four gradient directions as fill choices.
 */
namespace MultiBankExplorer.Presentation {
  internal enum ColorStyle {
    Solid,
    HorizontalGradient,
    VerticalGradient,
    ForwardDiagonalGradient,
    BackwardDiagonalGradient
  }
}
