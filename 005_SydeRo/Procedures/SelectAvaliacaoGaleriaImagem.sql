CREATE PROCEDURE [dbo].[SelectAvaliacaoGaleriaImagem]
    @IdAvaliacao INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The images of one evaluation: those of SelectAvaliacaoImagem for that evaluation, of any type.
    DECLARE @Lista VARCHAR(MAX) = CAST(@IdAvaliacao AS VARCHAR(10))

    EXEC [dbo].[SelectAvaliacaoImagem]
        @IdTipoAvaliacaoImagem = 0,
        @IdTipoFormulario = 0,
        @IdAvaliacao = @Lista,
        @CaminhoImagem = @CaminhoImagem
END
