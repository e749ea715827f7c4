CREATE PROCEDURE [dbo].[SelectIndicadorFotoEmpresa]
    @IdEmpresa INT
AS
BEGIN
    -- The active indicator kinds that the photo questions (type 504) of the company's active
    -- forms are scored on, by name.
    SELECT T.Id, T.Nome
    FROM [dbo].[TipoIndicador] T
    WHERE T.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[Questionario] Q
                  INNER JOIN [dbo].[Formulario] F ON F.Id = Q.IdFormulario
                  WHERE Q.IdTipoIndicador = T.Id AND Q.IdTipoQuestionario = 504 AND Q.Ativo = 1
                    AND F.IdEmpresa = @IdEmpresa AND F.Ativo = 1)
    ORDER BY T.Nome
END
