CREATE PROCEDURE [dbo].[SelectQuestionario]
    @IdUsuario INT
AS
BEGIN
    -- The active questionnaires of the active forms linked to the user's current roles, with
    -- their step's name, by form and order.
    SELECT Q.Id, Q.Ativo, Q.Nome, Q.Descricao, Q.IdFormulario, Q.IdTipoQuestionario, Q.IdTipoInternoConcorrente,
           Q.IdTipoAvaliacaoQuestionario, Q.Ordem, Q.IdPasso, P.Nome AS Passo, Q.Obrigatorio, Q.IdTipoIndicador
    FROM [dbo].[Questionario] Q
    INNER JOIN [dbo].[Formulario] F ON F.Id = Q.IdFormulario
    LEFT JOIN [dbo].[Passo] P ON P.Id = Q.IdPasso
    WHERE Q.Ativo = 1
      AND F.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[FormularioCargo] FC
                  INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdCargo = FC.IdCargo
                  WHERE FC.IdFormulario = F.Id AND FC.Ativo = 1
                    AND UC.IdUsuario = @IdUsuario AND UC.Ativo = 1 AND UC.DataFim IS NULL)
    ORDER BY Q.IdFormulario, Q.Ordem, Q.Id
END
