CREATE PROCEDURE [dbo].[SelectAlunoExtrair]
    @IdEmpresa INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @CampoBusca VARCHAR(200) = '',
    @IdSexo VARCHAR(MAX) = NULL,
    @IdPeDominante VARCHAR(MAX) = NULL,
    @IdColegio VARCHAR(MAX) = NULL,
    @IdTamanhoUniforme VARCHAR(MAX) = NULL,
    @IdClubePreferencia VARCHAR(MAX) = NULL,
    @IdTipoAluno VARCHAR(MAX) = NULL,
    @Ativo VARCHAR(MAX) = NULL,
    @IdCategoriaProduto VARCHAR(MAX) = NULL,
    @SituacaoFinanceira VARCHAR(100) = NULL
AS
BEGIN
    -- The student list of SelectAluno, with the same filters, for the Excel export.
    EXEC [dbo].[SelectAluno] @IdEmpresa = @IdEmpresa, @IdCliente = @IdCliente, @CampoBusca = @CampoBusca,
        @IdSexo = @IdSexo, @IdPeDominante = @IdPeDominante, @IdColegio = @IdColegio,
        @IdTamanhoUniforme = @IdTamanhoUniforme, @IdClubePreferencia = @IdClubePreferencia,
        @IdTipoAluno = @IdTipoAluno, @Ativo = @Ativo, @IdCategoriaProduto = @IdCategoriaProduto,
        @SituacaoFinanceira = @SituacaoFinanceira
END
