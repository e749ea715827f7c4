CREATE PROCEDURE [dbo].[SelectRespostaFacilitiesCronogramaTarefaListagem]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdRegional NVARCHAR(MAX) = NULL,
    @IdFilial NVARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdCargo NVARCHAR(MAX) = NULL,
    @IdUsuario NVARCHAR(MAX) = NULL,
    @Status INT,
    @IdPredio NVARCHAR(MAX) = NULL,
    @IdAmbiente NVARCHAR(MAX) = NULL,
    @IdFormulario NVARCHAR(MAX) = NULL,
    @CaminhoImagemPerfil NVARCHAR(500) = NULL,
    @IdEmpresas NVARCHAR(MAX) = NULL
AS
BEGIN
    -- The schedule tasks on the agendas, between @DataInicio and @DataTermino (days inclusive), of
    -- the logged user and the users under it, with the answer given to each, by day, time and
    -- user. Status (EnumTipoStatusTarefa): 5 answered with a deviation, 3 answered on a later
    -- day, 2 answered, 4 not answered and the day is over, 1 pending; @Status 0 keeps all. The
    -- id lists ("1,2,3", NULL: all) narrow by company (@IdEmpresas, else @IdEmpresa), the user's
    -- current region, branch and role, the user, the room's building and the room, and a form
    -- linked to the task.
    SELECT X.IdUsuario, X.ImagemUsuario, X.Tarefa, X.Usuario, X.DataTarefa, X.HorarioTarefa, X.HorarioTermino, X.Status,
           X.IdFacilitiesCronogramaTarefa, X.IdRespostaFacilitiesCronogramaTarefa, X.Justificativa
    FROM (SELECT U.Id AS IdUsuario, @CaminhoImagemPerfil + U.Imagem AS ImagemUsuario, T.Descricao AS Tarefa, U.Nome AS Usuario,
                 CONVERT(VARCHAR(10), A.DataReferencia, 103) AS DataTarefa, TA.HorarioInicio AS HorarioTarefa, TA.HorarioTermino,
                 CASE WHEN R.Id IS NOT NULL AND TA.Desvio = 1 THEN 5
                      WHEN R.Id IS NOT NULL AND CAST(R.DataInicio AS DATE) > CAST(A.DataReferencia AS DATE) THEN 3
                      WHEN R.Id IS NOT NULL THEN 2
                      WHEN CAST(A.DataReferencia AS DATE) < CAST(GETDATE() AS DATE) THEN 4
                      ELSE 1 END AS Status,
                 T.Id AS IdFacilitiesCronogramaTarefa, ISNULL(R.Id, 0) AS IdRespostaFacilitiesCronogramaTarefa, T.Justificativa,
                 A.DataReferencia, U.Nome
          FROM [dbo].[FacilitiesCronogramaTarefasAgenda] TA
          INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = TA.IdFacilitiesCronogramaTarefas
          INNER JOIN [dbo].[FacilitiesCronograma] C ON C.Id = T.IdFacilitiesCronograma
          INNER JOIN [dbo].[Agenda] A ON A.Id = TA.IdAgenda
          INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdUsuario
          LEFT JOIN [dbo].[RespostaFacilitiesCronogramaTarefas] R ON R.Id = (SELECT MAX(R1.Id) FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R1
                                                                             WHERE R1.IdFacilitiesCronogramaTarefaAgenda = TA.Id AND R1.Ativo = 1)
          LEFT JOIN [dbo].[AmbienteLocalizacaoFacilities] AM ON AM.Id = T.IdAmbienteLocalizacaoFacilities
          WHERE TA.Ativo = 1
            AND T.Ativo = 1
            AND A.Ativo = 1
            AND CAST(A.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (U.Id = @IdUsuarioLogado
                 OR U.Id IN (SELECT H.IdUsuario FROM [dbo].[UsuarioHierarquia] H
                             WHERE H.IdSuperior = @IdUsuarioLogado AND H.Ativo = 1 AND H.DataFim IS NULL))
            AND ((@IdEmpresas IS NULL AND C.IdEmpresa = @IdEmpresa)
                 OR ',' + @IdEmpresas + ',' LIKE '%,' + CAST(C.IdEmpresa AS VARCHAR(10)) + ',%')
            AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(U.Id AS VARCHAR(10)) + ',%')
            AND (@IdAmbiente IS NULL OR ',' + @IdAmbiente + ',' LIKE '%,' + CAST(T.IdAmbienteLocalizacaoFacilities AS VARCHAR(10)) + ',%')
            AND (@IdPredio IS NULL OR ',' + @IdPredio + ',' LIKE '%,' + CAST(AM.IdLocalizacaoFacilities AS VARCHAR(10)) + ',%')
            AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                                                  AND ',' + @IdRegional + ',' LIKE '%,' + CAST(L.IdRegional AS VARCHAR(10)) + ',%'))
            AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                                                AND ',' + @IdFilial + ',' LIKE '%,' + CAST(L.IdFilial AS VARCHAR(10)) + ',%'))
            AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                                               AND ',' + @IdCargo + ',' LIKE '%,' + CAST(L.IdCargo AS VARCHAR(10)) + ',%'))
            AND (@IdFormulario IS NULL OR EXISTS (SELECT 1 FROM [dbo].[FacilitiesCronogramaTarefaFormulario] L WHERE L.IdFacilitiesCronogramaTarefa = T.Id AND L.Ativo = 1
                                                    AND ',' + @IdFormulario + ',' LIKE '%,' + CAST(L.IdFormulario AS VARCHAR(10)) + ',%'))) X
    WHERE @Status = 0 OR X.Status = @Status
    ORDER BY X.DataReferencia, X.HorarioTarefa, X.Nome
END
