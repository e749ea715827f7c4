CREATE PROCEDURE [dbo].[SelectQuestionarioRealizadoDia]
    @IdUsuario INT
AS
BEGIN
    -- Each active questionnaire of the forms linked to the user's current roles, and whether
    -- the user answered it today.
    SELECT Q.Id AS IdQuestionario,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Avaliacao] A
                                  INNER JOIN [dbo].[AvaliacaoClienteQuestionario] ACQ ON ACQ.IdAvaliacao = A.Id
                                  WHERE A.IdExecutor = @IdUsuario AND A.Ativo = 1 AND ACQ.Ativo = 1
                                    AND ACQ.IdQuestionario = Q.Id
                                    AND CAST(A.DataRealizacao AS DATE) = CAST(GETDATE() AS DATE))
                     THEN 1 ELSE 0 END AS BIT) AS RealizadoDia
    FROM [dbo].[Questionario] Q
    INNER JOIN [dbo].[Formulario] F ON F.Id = Q.IdFormulario
    WHERE Q.Ativo = 1
      AND F.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[FormularioCargo] FC
                  INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdCargo = FC.IdCargo
                  WHERE FC.IdFormulario = F.Id AND FC.Ativo = 1
                    AND UC.IdUsuario = @IdUsuario AND UC.Ativo = 1 AND UC.DataFim IS NULL)
    ORDER BY Q.Id
END
