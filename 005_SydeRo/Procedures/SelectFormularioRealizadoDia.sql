CREATE PROCEDURE [dbo].[SelectFormularioRealizadoDia]
    @IdUsuario INT
AS
BEGIN
    -- Each active form linked to the user's current roles, and whether the user answered one
    -- of its questionnaires today.
    SELECT F.Id AS IdFormulario,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Avaliacao] A
                                  INNER JOIN [dbo].[AvaliacaoClienteQuestionario] ACQ ON ACQ.IdAvaliacao = A.Id
                                  INNER JOIN [dbo].[Questionario] Q ON Q.Id = ACQ.IdQuestionario
                                  WHERE A.IdExecutor = @IdUsuario AND A.Ativo = 1 AND ACQ.Ativo = 1
                                    AND Q.IdFormulario = F.Id
                                    AND CAST(A.DataRealizacao AS DATE) = CAST(GETDATE() AS DATE))
                     THEN 1 ELSE 0 END AS BIT) AS RealizadoDia
    FROM [dbo].[Formulario] F
    WHERE F.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[FormularioCargo] FC
                  INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdCargo = FC.IdCargo
                  WHERE FC.IdFormulario = F.Id AND FC.Ativo = 1
                    AND UC.IdUsuario = @IdUsuario AND UC.Ativo = 1 AND UC.DataFim IS NULL)
    ORDER BY F.Id
END
