CREATE PROCEDURE [dbo].[SelectAvaliacaoPesquisaOnlinePDF]
    @IdAvaliacao INT
AS
BEGIN
    -- The evaluation (online survey) for its PDF: the answer rows of SelectAvaliacaoPesquisaOnline.
    EXEC [dbo].[SelectAvaliacaoPesquisaOnline] @IdAvaliacao = @IdAvaliacao
END
