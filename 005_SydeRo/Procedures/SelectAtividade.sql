CREATE PROCEDURE [dbo].[SelectAtividade]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdProcesso INT
AS
BEGIN
    -- The company's active activities of the process @IdProcesso (0: of every process), in order,
    -- one row per active form linked to each (the activity's own form when none is linked).
    SELECT A.Id, A.Nome, A.Descricao, A.IdEmpresa, A.IdProcesso, A.IdTipoAtividade, A.Ordem, A.StatusAtividade,
           CAST(A.Inicial AS BIT) AS Inicial, ISNULL(AF.IdFormulario, A.IdFormulario) AS IdFormulario, A.Ativo
    FROM [dbo].[Atividade] A
    LEFT JOIN [dbo].[AtividadeFormulario] AF ON AF.IdAtividade = A.Id AND AF.Ativo = 1
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND (@IdProcesso = 0 OR A.IdProcesso = @IdProcesso)
    ORDER BY A.IdProcesso, A.Ordem, A.Id, AF.Id
END
